using UnityEngine;

/// <summary>
/// Map pickup. The level is won when current_enemy is exactly 1.
/// </summary>
public class check_map : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The threshold here is 1, while game_over_enemy wins at 0.
            if (GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().current_enemy ==1)
            {
                GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
                GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Success();
                // Hidden, as level_cleared is, so a new entry does not win again.
                gameObject.SetActive(false);

            }
            else
            {
                GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().ShowMessage("Please Kill All enemies to get map !!");
            }
            Debug.Log(GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().current_enemy);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
