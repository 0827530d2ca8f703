/*
 * Snaps this object to the camera view's bottom-left corner once, after the first frame.
 */
using UnityEngine;
using System.Collections;

public class SW_Reposition : MonoBehaviour {
    public Camera cam;

	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForEndOfFrame();
        // Viewport (0,0) is bottom-left, and the next line replaces its z.
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(0, 0, 0));
        pos.z = transform.localPosition.z;
        transform.position = pos;
    }
}
