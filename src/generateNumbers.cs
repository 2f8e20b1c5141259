/*
 * Builds a list of nip random digits. The list length comes from the player's belt and stripe
 * count, which are read from a userRank component. The list is logged after it is built.
 */
using System.Collections.Generic;
using UnityEngine;

public class generateNumbers : MonoBehaviour
{

    public userRank userrank;

    public int nip;

    public List<int> numberCombo = new List<int>();

    private int currentStripes;
    private int userBelt;

    public void generateNumberPattern()
    {
        currentStripes = userrank.Stripes;
        userBelt = userrank.level;

        // With no stripes, belts below 7 get 2 numbers and belt 7 gets 5; a belt above 7 leaves
        // nip as it was.
        if (currentStripes == 0)
        {
            if (userBelt < 7)
            {
                nip = 2;
            }
            else if (userBelt == 7)
            {
                nip = 5;
            }

        }
        else
        if (userBelt < 7)
        {
            // For example, 3 stripes on belt 4 give 4 numbers.
            nip = currentStripes + 1;
        }
        else if (userBelt == 7)
        {
            nip = 5;
        }

        Debug.Log("GNP" + nip);

        numberCombo.Clear();
        for (int i = 1; i <= nip; i++)
        {
            // The integer overload excludes the upper bound, so each entry is 1 through 8.
            int number = Random.Range(1, 9);
            numberCombo.Add(number);
        }


        string alist = string.Empty;
        string lstring = string.Empty;

        foreach (int number2 in numberCombo)
        {

            lstring = number2.ToString();
            alist = alist + lstring + ", ";
        }
        Debug.Log("The numberlist is" + alist);
    }
}
