/*
 * A spinning pickup that ends the level in success when the player enters it, but only once the
 * UICanvas enemy count equals enemy_to_left; at any other count it shows a reminder message
 * instead.
 */
using UnityEngine;

public class check_for_get_key : MonoBehaviour {

    public int enemy_to_left;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (GameObject.Find("UICanvas").GetComponent<UIScript>().current_enemy == enemy_to_left)
            {
                GameObject.Find("UICanvas").GetComponent<UIScript>().Display_value();
                GameObject.Find("UICanvas").GetComponent<UIScript>().Dia_Success();
                // Hidden after success, so the player entering again cannot call Dia_Success a
                // second time.
                gameObject.SetActive(false);

            }
            else
            {
                GameObject.Find("UICanvas").GetComponent<UIScript>().ShowMessage("Please Kill All Enemies to get Key Part !!");
            }
        }
    }

	// Update is called once per frame
	void Update () {
        gameObject.transform.Rotate(new Vector3(0, 0, 10));
	}
}
