/*
 * Snaps this object to the camera view's top-left corner once, after the first frame.
 */
using UnityEngine;
using System.Collections;

public class NW_Reposition : MonoBehaviour {
    public Camera cam;

	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForEndOfFrame();
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(0, 1, 0));
        // Swap in the object's own z so it keeps its depth.
        pos.z = transform.localPosition.z;
        transform.position = pos;
    }
}
