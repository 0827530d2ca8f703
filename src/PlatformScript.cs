/*
 * Places a platform at a given height on a randomly chosen side. Awake ties the outer limits to
 * the X range: MaxRight becomes MaxXRange and MinLeft becomes MinXRange, while MinRight and
 * MaxLeft keep their Inspector values.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour {

	public float Height;
	public float MinXRange;
	public float MaxXRange;
    public float posZ;
	public float MinLeft;
	public float MaxLeft;
	public float MinRight;
	public float MaxRight ;
    public bool isLeft;

    public bool isBombSet;

    public float lastRandomVal;
	// Use this for initialization
	void Awake () 
	{
		MaxRight = MaxXRange;
		MinLeft = MinXRange;
	}

	void OnEnable()
	{
	}


	public void SetPos(float posY)
	{
        // With int arguments Random.Range excludes the upper bound, so this returns 0 or 1, an
        // even pick. The chosen side goes to isLeft and the drawn x to lastRandomVal.
        if(UnityEngine.Random.Range(0,2) == 1)
        {
            isLeft = true;
            lastRandomVal = UnityEngine.Random.Range(MinLeft, MaxLeft);
           transform.localPosition = new Vector3(lastRandomVal, posY, posZ);
        }else
        {
            isLeft = false;
            lastRandomVal = UnityEngine.Random.Range(MinRight, MaxRight);
            transform.localPosition = new Vector3(lastRandomVal, posY, posZ);
        }
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
