/*
 * Builds one round's blink sequence from generateNumbers. The first nip combo numbers repeat as
 * running totals that stay within 81 circles, and a random blink is picked whose preceding total
 * becomes winningBlink. createFullPattern must run before totalBlinks, allBlinkNumbers,
 * mysteryCircle or winningBlink are read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class allNumbersAndButton : MonoBehaviour
{
    public userRank userrank;
    public generateNumbers generatenumbers;
    public int totalBlinks;
    public List<int> allBlinkNumbers = new List<int>();
    public int mysteryCircle;
    public List<int> numberCombo;
    public int winningBlink; 
    public int nip;

    public void createFullPattern()
    {
        //start with getting the rand pattern
        generatenumbers.generateNumberPattern();
        nip = generatenumbers.nip;

        int totalMultiplierLess = 0;
        int blinkInChunk = 0;
        int multiplyMeWith = 0;
        int lastPart = 0;
        int representBlinks= 0;
        int negativeCirclesLeft = 0;
        int circleMinusnipBlink = 0;

        numberCombo = generatenumbers.numberCombo;
        foreach(int number in numberCombo)
        {
            totalMultiplierLess += number;
            
        }
        // Example: combo {3, 4} with nip 2 sums to 7, so 81/7 gives 11 full cycles covering 77
        // circles and leaving 4. The leftover loop fits one more 3, so totalBlinks is 11*2 + 1 =
        // 23.
        multiplyMeWith = 81/totalMultiplierLess;
        
        blinkInChunk = multiplyMeWith * totalMultiplierLess;
        lastPart = 81 - blinkInChunk;
        circleMinusnipBlink = nip * multiplyMeWith;
        negativeCirclesLeft = lastPart;
        foreach(int number in numberCombo)
        {
           
            if(negativeCirclesLeft < number)
            {
                
                break;
            }
            if(negativeCirclesLeft >= number)
            {
                negativeCirclesLeft = negativeCirclesLeft - number;
                representBlinks++;
            }

        }
        totalBlinks = circleMinusnipBlink + representBlinks;
        generateMysteryCircle(nip);

        int sorter = 0;
        int total = 0;
        int nipMinusOne = nip - 1;
        Debug.Log(totalMultiplierLess);
        allBlinkNumbers.Clear();
        // Each blink adds the next of the first nip combo numbers to a running total, wrapping
        // after nip; in the example the totals run 3, 7, 10, 14 and end at 80. winningBlink takes
        // the total reached before blink mysteryCircle is added.
        for(int i = 1; i <= totalBlinks; i++){
            if(i == mysteryCircle){
                winningBlink = total;
            }

            if(sorter < nipMinusOne){
                total += numberCombo[sorter];
                allBlinkNumbers.Add(total);
                sorter++;
            }
            else if(sorter == nipMinusOne){
                total += numberCombo[sorter];
                allBlinkNumbers.Add(total);
                sorter = 0;
            }
        }
    }
    /// <summary>
    /// Random.Range with ints excludes max, so mysteryCircle falls between nip + 2 and totalBlinks
    /// - 1.
    /// </summary>
    public void generateMysteryCircle(int mini){
        int min = mini + 2;
        int max = totalBlinks;
        mysteryCircle = Random.Range(min, max);

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
     
    }
}
