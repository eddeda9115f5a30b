/*
 * A goal zone: two seconds after the player enters, Level_complete sets the Bag animator's open
 * flag and reports success on UICanvas.
 */
using UnityEngine;

public class level_10_comp : MonoBehaviour {

    public GameObject Bag;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Invoke("Level_complete", 2.0f);
        }
    }

    public void Level_complete()
    {
        // Bag must have an Animator with a bool parameter named open.
        Bag.gameObject.GetComponent<Animator>().SetBool("open", true);
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Success();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
