/*
 * Snaps this object to the camera view's bottom-right corner once, after the first frame.
 */
using UnityEngine;
using System.Collections;

public class SE_Reposition : MonoBehaviour
{
    public Camera cam;

    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        // Viewport (1,0) is bottom-right, and z 0 puts the point on the camera's plane.
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(1, 0, 0));
        pos.z = transform.localPosition.z;
        transform.position = pos;
    }
}
