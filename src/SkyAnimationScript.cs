/*
 * Moves the sky and its clouds. A coroutine tweens the whole object to maxX over time seconds,
 * snaps it back to minX in 0.1 s and repeats after 0.2 s. Update also drifts every cloud 0.01
 * units right each frame. On every 50th frame it returns any cloud past x = 10 to the starting x
 * recorded in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SkyAnimationScript : MonoBehaviour {

    public float smoothTime = 0.01f;

    public float minX, maxX , time;

    public Transform[] clouds;
    private float[] PosXOfClouds;

    void Start()
    {
        PosXOfClouds = new float[clouds.Length];
        StartCoroutine(AnimationOfCloud());
      
        for (int i = 0; i < clouds.Length; i++)
        {
            PosXOfClouds[i] = clouds[i].position.x;

        }
    }
    IEnumerator AnimationOfCloud()
    {

        
        while(true)
        {
          
          
            transform.DOMoveX(maxX, time);
            yield return new WaitForSeconds(time);
            
            transform.DOMoveX(minX, 0.1f);   
            yield return new WaitForSeconds(0.2f);
        }

    }



    void Update()
    {
        for (int i = 0; i < clouds.Length; i++)
        {
            clouds[i].position += new Vector3(0.01f, 0, 0);
        }

        // Checking only every 50th frame lets a cloud travel about 0.49 units past 10 before it is
        // reset.
        if (Time.frameCount % 50 == 0)
        {
            for (int i = 0; i < clouds.Length; i++)
            {

                if (clouds[i].position.x > 10f)
                {
                    clouds[i].position = new Vector3(PosXOfClouds[i], clouds[i].position.y, clouds[i].position.z);
                }
            }
        }
    }
}
