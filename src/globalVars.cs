/*
 * Static fields shared by all scenes hold level names, player death and score, a first-run flag
 * and music volume.
 */
using UnityEngine;

[System.Serializable]
public class globalVars: MonoBehaviour {

    public static string menuLevel = "mainMenu";
    public static string level1 = "dialogue";
    public static string level2 = "mainLevel2";
    public static bool playerDead;
    public static int playerScore;
    public static bool firstRun = true;
    public static float musicVolume = 0.1f;

}
