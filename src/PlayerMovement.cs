using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the player while it falls. Each platform that rises past the player's height counts once
/// towards the score; it counts again only after it has gone back below.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
	List<GameObject> passedPlateforms = new List<GameObject>();

	void OnEnable()
	{
		// Platforms already above the player when the fall starts or resumes are not counted.
		passedPlateforms.Clear();
		foreach (GameObject plateform in MainScript._instance.plateforms)
		{
			if (plateform.transform.position.y > transform.position.y)
			{
				passedPlateforms.Add(plateform);
			}
		}
	}

	void Update()
	{
		foreach (GameObject plateform in MainScript._instance.plateforms)
		{
			if (plateform.transform.position.y > transform.position.y)
			{
				if (!passedPlateforms.Contains(plateform))
				{
					passedPlateforms.Add(plateform);
					MainScript._instance.PlateformDataupdate();
				}
			}
			else
			{
				passedPlateforms.Remove(plateform);
			}
		}
	}
}
