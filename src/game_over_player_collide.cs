/*
 * Any collider entering this trigger, with no tag check, shows a hint message; one second later
 * Game_over reports success through Dia_Success on UICanvas.
 */
using UnityEngine;

public class game_over_player_collide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().ShowMessage("Please Disable Light From Room and then Pick Up Key Part From Top Floor !");
        Invoke("Game_over", 1.0f);

    }

    public void Game_over ()
    {

        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Success();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
