/*
 * Ends the game when the player's trigger touches a platform or a bomb, recognised by the
 * case-sensitive name prefix "plat" or "Bomb". For a platform, its first active child is hidden
 * and passed with its name to MainScript.CallOnGameOver; for a bomb, the bomb itself is. Disabling
 * the player's collider first makes one contact report game over only once.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

    Transform pos;
    int index;

	// Use this for initialization
	void Start ()
	{
        pos = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("NAme : " + other.name);  
        Transform objPos =other.gameObject.transform;
        string name = "";
       
        if (other.gameObject.name.StartsWith("plat"))
        {
            Debug.Log("Game Over");
            // If no child is active, nothing happens and the collider stays enabled.
            for (int i = 0; i < objPos.childCount; i++)
            {
                if (objPos.GetChild(i).gameObject.activeSelf)
                {
                    name = objPos.GetChild(i).name;
                    pos = objPos.GetChild(i);
                    objPos.GetChild(i).gameObject.SetActive(false);
                    index = i;
                    GetComponent<Collider2D>().enabled = false;
                    MainScript._instance.CallOnGameOver(pos,name); 
                    break;
                }
            }
        }
        else if(other.gameObject.name.StartsWith("Bomb"))
        {
            pos = other.gameObject.transform;
            name =other.gameObject.name;
            other.gameObject.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
            MainScript._instance.CallOnGameOver(pos, name);
            
        }

    }

   
}
