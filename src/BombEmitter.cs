/*
 * Through a coroutine started in Start, places a copy of the prefab at this object's position
 * every two seconds while the application runs.
 */
using System.Collections;
using UnityEngine;

public class BombEmitter : MonoBehaviour
{
    public GameObject bombPrefab;

    void Start()
    {
        StartCoroutine(DropBombs());
    }

    IEnumerator DropBombs()
    {
        while (Application.isPlaying)
        {
            CreateBomb();
            yield return new WaitForSeconds(2f);
        }
    }

    void CreateBomb()
    {
        // With no prefab assigned, the loop keeps running but places nothing.
        if (bombPrefab != null)
        {
            var bomb = Instantiate(bombPrefab, transform.position, bombPrefab.transform.rotation);
        }
    }
}
