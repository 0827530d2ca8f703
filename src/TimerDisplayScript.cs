using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the seconds left in the special offer's window as hours:minutes:seconds, counting down
/// with game time and stopping at zero.
/// </summary>
public class TimerDisplayScript : MonoBehaviour
{
	public double timer;

	void Update()
	{
		timer -= Time.deltaTime;
		if (timer < 0)
		{
			timer = 0;
		}
		System.TimeSpan left = System.TimeSpan.FromSeconds(timer);
		GetComponent<Text>().text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}
}
