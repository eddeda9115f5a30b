/*
 * A switch zone: when the player enters and the UICanvas enemy count equals min_value_enemy, it
 * shows Suc_msg and hides laser_cube and itself; otherwise it shows Fail_msg.
 */
using UnityEngine;

public class disable_lights : MonoBehaviour {

    public GameObject laser_cube;
   public  int min_value_enemy;

    public string Suc_msg, Fail_msg;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Exact match only, so a count below min_value_enemy also fails.
            if (GameObject.Find("UICanvas").GetComponent<UIScript>().current_enemy == min_value_enemy)
            {
                GameObject.Find("UICanvas").GetComponent<UIScript>().ShowMessage(Suc_msg);
                laser_cube.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }else
            {
                GameObject.Find("UICanvas").GetComponent<UIScript>().ShowMessage(Fail_msg);
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
