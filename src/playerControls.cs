/*
 * Empty MonoBehaviour: its Start and Update run but do nothing.
 */
using UnityEngine;

public class playerControls : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
