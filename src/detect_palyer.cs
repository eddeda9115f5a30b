/*
 * A key pickup: when the player collides with it, it gives the key through HaveKey, shows a door
 * hint on the canvas tagged Canvas, and then hides itself.
 */
using UnityEngine;

public class detect_palyer : MonoBehaviour {
    UIScript script;
	// Use this for initialization
	void Start () {
        script = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
	}

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<HaveKey>().SetKey();
            script.ShowMessage("Open the door ");
            gameObject.SetActive(false);
            Debug.Log("Key get Successfully");
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
