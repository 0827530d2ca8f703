/*
 * Hides the object outside a vertical band by scaling it to zero, and restores scale one while its
 * y is strictly between PosMinY and PosMaxy.
 */
using UnityEngine;

public class PrticleMakingScript : MonoBehaviour
{
    ParticleSystem particle;
    public float PosMaxy;
    public float PosMinY;
    private float tempPosY;

	// Use this for initialization
	void Start ()
	{
        particle = GetComponent<ParticleSystem>();
	}


	
	// Update is called once per frame
	void Update ()
	{
        tempPosY =transform.position.y;
        if (tempPosY < PosMaxy && tempPosY > PosMinY)
        {
            // Only a zero x scale is reset, so any other scale inside the band is left alone.
            if (transform.localScale.x == 0)
            {
                transform.localScale = Vector3.one;
            }

        }
        else
        {
           
			transform.localScale = Vector3.zero;

        }
	}
}
