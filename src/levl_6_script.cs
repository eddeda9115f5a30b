/*
 * A blocking collider that lets the player through once the UICanvas enemy count is 1, by turning
 * its BoxCollider into a trigger; at any other count it shows a message.
 */
using UnityEngine;

public class levl_6_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if (GameObject.Find("UICanvas").GetComponent<UIScript>().current_enemy == 1)
            {
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
            }else
            {
                GameObject.Find("UICanvas").GetComponent<UIScript>().ShowMessage("Please wait for enemy to come out  kill all enemies ang get Key part ");
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
