/*
 * Press-and-release button for objects with a collider. Pressing records the current scale and
 * enlarges it by Scale when isScale is set, releasing restores it, and only a release over the
 * same object fires invoke.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonXX : MonoBehaviour {
	public UnityEvent invoke;

	private Transform _tran;
	public Vector3 Scale;
	private Vector3 defaultScale;

	public bool isScale = true;

	// Use this for initialization
	private void Awake () {
		_tran = transform;
	}

	void OnMouseDown() {
		defaultScale = transform.localScale;

		if (isScale) {
			_tran.localScale +=Scale ;	
		}

	}

	void OnMouseUp() {
		if (isScale) {
			_tran.localScale = defaultScale;
		}

	}

	void OnMouseUpAsButton() {
		if (isScale) {
			transform.localScale = defaultScale;
		}

		invoke.Invoke();
	}
}
