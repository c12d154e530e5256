/*
 * Handles the player touching a target. It spawns an explosion, adds points based on the target's
 * own tag and updates the shared counters and sound flags, then removes the target.
 */
using UnityEngine;

public class scoring : MonoBehaviour
{
    public static bool kittyActive;
    public ParticleSystem explo;

    void OnTriggerEnter(Collider hit)
    {
        // Only colliders tagged Player count; any other trigger contact is ignored.
        if (hit.gameObject.tag == "Player")
        {
            print("target hit");
            Instantiate(explo, transform.position, transform.rotation);
            // Points per tag are blue 50, red 25, yellow 30 and goat 10000. Only blue and red
            // raise a sound flag.
            if (gameObject.tag == "blueCat")
            {
                globalVars.playerScore = globalVars.playerScore + 50;
                placeEnemies.blueCount = placeEnemies.blueCount + 1;
                audioPlay.playBlue = true;
            }
            else if (gameObject.tag == "redCat")
            {
                globalVars.playerScore = globalVars.playerScore + 25;
                placeEnemies.redCount = placeEnemies.redCount + 1;
                audioPlay.playRed = true;
            }
            else if (gameObject.tag == "yellCat")
            {
                globalVars.playerScore = globalVars.playerScore + 30;
                placeEnemies.yellCount = placeEnemies.yellCount + 1;
            }
            else if (gameObject.tag == "theGoat")
            {
                globalVars.playerScore = globalVars.playerScore + 10000;
                placeEnemies.killedGoat = true;
                BulletGameHud.goatTextShown = true;
                print("you killed the goat");
            }
            // This runs for any tag, goat included, so each destroyed target lowers the tally that
            // placeEnemies refills against.
            placeEnemies.totalKitties -= 1;
            placeEnemies.killedKitties += 1;
            Destroy(gameObject);
            print("kitty destroyed");
        }
    }
}
