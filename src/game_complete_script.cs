using UnityEngine;

/// <summary>
/// Player entering this trigger ends the level with the failure dialog.
/// </summary>
public class game_complete_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject.Find("UICanvas").GetComponent<UIScript>().Display_value();
            GameObject.Find("UICanvas").GetComponent<UIScript>().Dia_Failed();

        }
        
    }

	// Update is called once per frame
	void Update () {
	
	}
}
