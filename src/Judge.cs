/*
 * Static flags and counters shared by any script; they outlive scene loads, so each keeps its
 * value until some code assigns it again.
 */
using UnityEngine;

public static class Judge
{
    public static bool Abnormalities = false;
    public static bool Back=false;
    public static int exitNum = 0;
    public static int Search=0;
    public static bool Change = false; 
    /// <summary>
    /// The only flag here that starts true.
    /// </summary>
    public static bool Chase = true;
    public static int Difficulty= 0;
    public static bool train_move=false;
    
    public static bool SurvivalMode=false;
    public static bool GameOver = false;
}
