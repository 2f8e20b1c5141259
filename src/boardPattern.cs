/*
 * Assigns each circle an orderPosition, its place in the board's counting order, taken from one of
 * six 81-entry layouts. checkAndInsertBoardPattern reads the player's belt and stripes from
 * userRank to choose a layout number. insertBoardPattern then looks up each circle by its
 * permanentOrder. The circles must already exist with permanentOrder 1 to 81, as allCircles
 * creates them.
 */
using UnityEngine;

public class boardPattern : MonoBehaviour
{
    public userRank userrank;
    /// <summary>
    /// Layout 1: rows of nine alternate direction, left to right and then right to left, like a
    /// snake.
    /// </summary>
    [SerializeField]
    int[] p1 = new int[] {1, 2, 3, 4, 5, 6, 7, 8, 9, 
                                18, 17, 16, 15, 14, 13, 12, 11, 10, 
                                19, 20, 21, 22, 23, 24, 25, 26, 27, 
                                36, 35, 34, 33, 32, 31, 30, 29, 28, 
                                37, 38, 39, 40, 41, 42, 43, 44, 45,
                                54, 53, 52, 51, 50, 49, 48, 47, 46, 
                                55, 56, 57, 58, 59, 60, 61, 62, 63, 
                                72, 71, 70, 69, 68, 67, 66, 65, 64, 
                                73, 74, 75, 76, 77, 78, 79, 80, 81 };
    /// <summary>
    /// Used for layout 4: the numbers zigzag along the diagonals from the top-left corner, turning
    /// at each edge.
    /// </summary>
    [SerializeField]
    int[] p3 = new int[] {1,   2,  6,  7, 15, 16, 28, 29, 45, 
                                3,  5,  8, 14, 17, 27, 30, 44, 46, 
                                4,  9, 13, 18, 26, 31, 43, 47, 60, 
                                10, 12, 19, 25, 32, 42, 48, 59, 61, 
                                11, 20, 24, 33, 41, 49, 58, 62, 71, 
                                21, 23, 34, 40, 50, 57, 63, 70, 72, 
                                22, 35, 39, 51, 56, 64, 69, 73, 78,
                                36, 38, 52, 55, 65, 68, 74, 77, 79,
                                37, 53, 54, 66, 67, 75, 76, 80, 81};
        /// <summary>
        /// Used for layout 5: each diagonal running from upper right to lower left is numbered in
        /// turn, starting at the top-left corner.
        /// </summary>
        [SerializeField]
    int[] p4 = new int [] {1,  2,  4,  7, 11, 16, 22, 29,37,
                                3,  5,  8, 12, 17, 23, 30, 38, 46,
                                6,  9, 13, 18, 24, 31, 39, 47, 54,
                                10, 14, 19, 25, 32, 40, 48, 55, 61,
                                15, 20, 26, 33, 41, 49, 56, 62, 67,
                                21, 27, 34, 42, 50, 57, 63, 68, 72,
                                28, 35, 43, 51, 58, 64, 69, 73, 76,
                                36, 44, 52, 59, 65, 70, 74, 77, 79,
                                45, 53, 60, 66, 71, 75, 78, 80, 81 };

        /// <summary>
        /// Used for layout 3: the numbering spirals clockwise from the top-left corner inward and
        /// ends with 81 at the centre.
        /// </summary>
        [SerializeField]
    int[] p5 = new int [] {1,  2,  3,  4,  5,  6,  7,  8,  9,
                                32, 33, 34, 35, 36, 37, 38, 39, 10,
                                31, 56, 57, 58, 59, 60, 61, 40, 11,
                                30, 55, 72, 73, 74, 75, 62, 41, 12,
                                29, 54, 71, 80, 81, 76, 63, 42, 13,
                                28, 53, 70, 79, 78, 77, 64, 43, 14,
                                27, 52, 69, 68, 67, 66, 65, 44, 15,
                                26, 51, 50, 49, 48, 47, 46, 45, 16,
                                25, 24, 23, 22, 21, 20, 19, 18, 17 };

        /// <summary>
        /// Layout 6: the reverse spiral, with 1 at the centre winding outward to 81 in the top-left
        /// corner.
        /// </summary>
        [SerializeField] 
     int[] p6 = new int [] {81, 50, 51, 52, 53, 54, 55, 56, 57,
                                80, 49, 26, 27, 28, 29, 30, 31, 58, 
                                79, 48, 25, 10, 11, 12, 13, 32, 59,
                                78, 47, 24,  9,  2,  3, 14, 33, 60,
                                77, 46, 23,  8,  1,  4, 15, 34, 61,
                                76, 45, 22,  7,  6,  5, 16, 35, 62,
                                75, 44, 21, 20, 19, 18, 17, 36, 63,
                                74, 43, 42, 41, 40, 39, 38, 37, 64,
                                73, 72, 71, 70, 69, 68, 67, 66, 65 };
    /// <summary>
    /// Holds the layout number most recently chosen by checkAndInsertBoardPattern.
    /// </summary>
    public int randomBoard;

    /// <summary>
    /// Maps a layout number to orderPosition. Layout 2 copies permanentOrder directly, layouts 1
    /// and 6 use p1 and p6, and layouts 3, 4 and 5 use p5, p3 and p4. Circles with a permanentOrder
    /// of 0 or below are skipped, and a number outside 1 to 6 leaves every orderPosition as it was.
    /// </summary>
    public void insertBoardPattern(int rank){
        
        
        circle[] allCircles = FindObjectsOfType<circle>();
        Debug.Log("The current rank is board number"+ rank);
        

        foreach(circle thecircle in allCircles){
            
            // Example: the circle with permanentOrder 10 reads index 9, which under layout 1 is
            // p1[9] = 18, the far end of the second row.
            int index = thecircle.permanentOrder - 1;
            if (index >= 0){
                if(rank == 1){
                    thecircle.orderPosition = p1[index];
                }
                else if (rank == 2){
                    thecircle.orderPosition = thecircle.permanentOrder;
                }
                else if (rank == 3){
                    thecircle.orderPosition = p5[index];
                }
                else if (rank == 4){
                    thecircle.orderPosition = p3[index];
                }
                else if (rank == 5){
                    thecircle.orderPosition = p4[index];
                }
                else if (rank == 6){
                    thecircle.orderPosition = p6[index];
                }
            }
        }

    }

    /// <summary>
    /// Each belt from Yellow to Brown plays its own layout while it has no stripes, from Yellow's 2
    /// up to Brown's 6. Once striped, it draws from layout 1 up to that same number. White always
    /// gets layout 1 and Black draws from all six.
    /// </summary>
    public void checkAndInsertBoardPattern(){
        if(userrank.currentRank == userRank.Belt.White){
            insertBoardPattern(1);
            randomBoard = 1;
        }
        else if(userrank.currentRank == userRank.Belt.Yellow){
            if (userrank.Stripes == 0){
                randomBoard = 2;
            }
            else{
                // Random.Range with ints excludes its upper bound, so Range(1,3) yields 1 or 2.
                // The later draws work the same way, with Range(1,7) giving 1 to 6.
                randomBoard = Random.Range(1,3);
            }
            
            insertBoardPattern(randomBoard);
        }
        else if(userrank.currentRank == userRank.Belt.Green)
        {
            if(userrank.Stripes == 0)
            {
                randomBoard = 3;
            }
            else
            {
                randomBoard = Random.Range(1,4);
            }
            insertBoardPattern(randomBoard);
        }
        else if (userrank.currentRank == userRank.Belt.Blue)
        {
            if(userrank.Stripes == 0)
            {
                randomBoard = 4;
            }
            else
            {
                randomBoard = Random.Range(1,5);
            }
            insertBoardPattern(randomBoard);
        }

        else if (userrank.currentRank == userRank.Belt.Purple)
        {
            if(userrank.Stripes == 0)
            {
                randomBoard = 5;
            }
            else
            {
                randomBoard = Random.Range(1,6);
            }
            insertBoardPattern(randomBoard);
        }
        else if (userrank.currentRank == userRank.Belt.Brown)
        {
            if(userrank.Stripes == 0)
            {
                randomBoard = 6;
            }
            else
            {
                randomBoard = Random.Range(1,7);
            }
            insertBoardPattern(randomBoard);
        }
        else if (userrank.currentRank == userRank.Belt.Black)
        {
            randomBoard = Random.Range(1,7);
            insertBoardPattern(randomBoard);
        }
    }

}
