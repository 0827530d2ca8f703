using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pulses the object's scale out and back in while enabled.
/// </summary>
public class ScaleinScaleout : MonoBehaviour
{
	public float scaleOut = 1.1f;
	public float time = 0.5f;

	void OnEnable()
	{
		StartCoroutine(Pulse());
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}

	IEnumerator Pulse()
	{
		while (true)
		{
			Vector3 scale = transform.localScale;
			transform.DOScale(scale * scaleOut, time);
			yield return new WaitForSeconds(time);
			transform.DOScale(scale, time);
			yield return new WaitForSeconds(time);
		}
	}
}
