using UnityEngine;

/// <summary>
/// Hazard trigger: the player entering it fails the level at once.
/// </summary>
public class game_over_on_trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
            GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Failed();

        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
