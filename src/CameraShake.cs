/*
 * Jitters a transform around its starting local position each frame for shakeDuration, counting
 * down by deltaTime times decreaseFactor, then puts it back. Each OnEnable restores the duration
 * saved in Awake, so re-enabling replays the shake; with a duration of 0.5 and a factor of 1, it
 * lasts about half a second.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;

	public float shakeDuration ;
	private float tempShakeDuration ;

	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	Vector3 originalPos;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
		tempShakeDuration = shakeDuration;
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
		shakeDuration = tempShakeDuration;

	}

	void Update()
	{
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			shakeDuration -= Time.deltaTime * decreaseFactor;
		}else
		{
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
