/*
 * Moves the player with four direction buttons along the axes of a target transform, then eases
 * the player toward that target on each physics step.
 */
using UnityEngine;

public class playerControl : MonoBehaviour
{
    public Transform zeroTarget;

    void FixedUpdate()
    {
        steerme();
        moveToZero();
    }

    public void steerme()
    {
        if (Input.GetButton("MoveDown"))
        {
            transform.Translate(0, 0, Time.deltaTime * 4, zeroTarget.transform);
        }
        if (Input.GetButton("MoveUp"))
        {
            transform.Translate(0, 0, Time.deltaTime * -4, zeroTarget.transform);
        }

        if (Input.GetButton("MoveLeft"))
        {
            transform.Translate(Time.deltaTime * 4, 0, 0, zeroTarget.transform);
        }

        if (Input.GetButton("MoveRight"))
        {
            transform.Translate(Time.deltaTime * -4, 0, 0, zeroTarget.transform);
        }
    }

    public void moveToZero()
    {
        float distanceToZero = Vector3.Distance(transform.position, zeroTarget.transform.position) * 0.05f;
        // Stops only when the world x and z are exactly zero. Neither y nor the target's position
        // is checked.
        if (transform.position.x == 0 && transform.position.z == 0)
        {
            return;
        }
        // The lerp factor grows with distance. At 20 units it is 1 times deltaTime, so with a 0.02
        // s step 2% of the gap closes. Once the factor reaches 1, Lerp clamps and the player lands
        // on the target.
        transform.position = Vector3.Lerp(transform.position, zeroTarget.transform.position, Time.deltaTime * distanceToZero);
    }
}
