/*
 * Spawns the enemy prefabs at random points in a band below the player and keeps static tallies
 * that the hit handler in scoring also changes. Seven seconds after start it places the opening
 * wave and records its size. Each frame it adds a refill wave when the tally has fallen below that
 * size. Once the score reaches 1000 it places the goat a single time.
 */
using System;
using System.Collections;
using UnityEngine;

public class placeEnemies : MonoBehaviour
{
    public Transform blueKitty;
    public Transform redKitty;
    public Transform yellowKitty;
    public Transform theGoat;
    public Transform playerPos;
    public static bool killedGoat = false;
    public bool goatPlaced = false;
    /// <summary>
    /// Opening wave sizes are 130 red, 70 blue and no yellow, so startKitties becomes 200.
    /// </summary>
    private int redNum = 130;
    private int blueNum = 70;
    private int yellNum = 0;
    public static int totalKitties;
    private int startKitties;
    public static int killedKitties;
    public static int redCount;
    public static int blueCount;
    public static int yellCount;

    IEnumerator Start()
    {
        // Until this wait ends both counters are 0, so the reSpawn check started from Update stays
        // false.
        yield return new WaitForSeconds(7);
        placeAll(yellNum, redNum, blueNum);
        startKitties = (redNum + blueNum + yellNum);
        totalKitties = startKitties;
        print("startkitties" + startKitties);
        print("totaltkitties" + totalKitties);
    }

    void Update()
    {
        if (globalVars.playerScore >= 1000 && !goatPlaced)
        {
            // The goat's band runs from 1000 to 200 units below the player's height at the frame
            // the score first reaches 1000. goatPlaced limits this to one placement.
            placeRandomly(1, theGoat, -30, 30, (int)(playerPos.transform.position.y - 1000), (int)(playerPos.transform.position.y - 200), -30, 30);
            goatPlaced = true;
            print("goatSpawned");
        }
        StartCoroutine(reSpawn());
        print("kitties in play: " + totalKitties);
    }

    public void placeRandomly(int number, Transform objectType, int xMin, int xMax, int yMin, int yMax, int zMin, int zMax)
    {
        for (int x = 0; x < number; x++)
        {
            // Integer Random.Range excludes the max, so a range of -50 to 50 gives x values from
            // -50 to 49.
            int myRandomX = UnityEngine.Random.Range(xMin, xMax);
            int myRandomY = UnityEngine.Random.Range(yMin, yMax);
            int myRandomZ = UnityEngine.Random.Range(zMin, zMax);
            Instantiate(objectType, new Vector3(myRandomX, myRandomY, myRandomZ), Quaternion.identity);
        }
        print("kitties deployed");
    }

    public void placeAll(int yC, int rC, int bC)
    {
        float playerPosUp = playerPos.transform.position.y;
        // The vertical range spans the 1000 units below the player's current height.
        float playerPosDown = playerPos.transform.position.y - 1000;
        placeRandomly(yC, yellowKitty, -50, 50, (int)playerPosDown, (int)playerPosUp, -50, 50);
        placeRandomly(rC, redKitty, -50, 50, (int)playerPosDown, (int)playerPosUp, -50, 50);
        placeRandomly(bC, blueKitty, -50, 50, (int)playerPosDown, (int)playerPosUp, -50, 50);
    }

    public void spawnGoat()
    {
        placeRandomly(1, theGoat, -100, 100, -10000, 10, -100, 100);
    }

    public IEnumerator reSpawn()
    {
        // Example: after five hits totalKitties is 195 of 200, so 20 red and 10 blue are added and
        // the tally becomes 225. No refill follows until it drops below 200 again.
        if (totalKitties < startKitties)
        {
            int refreshYellow = 0;
            int refreshRed = 20;
            int refreshBlue = 10;
            placeAll(refreshYellow, refreshRed, refreshBlue);
            totalKitties = totalKitties + refreshYellow + refreshRed + refreshBlue;
            yield return new WaitForSeconds(10);
        }
    }
}
