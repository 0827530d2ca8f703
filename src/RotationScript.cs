/*
 * Turns the object about z by speed degrees each frame, so the rate follows the frame rate.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{
    public float speed;


	void Update ()
    {
        transform.eulerAngles -= new Vector3(0, 0, speed);
    }
}
