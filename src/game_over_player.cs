using UnityEngine;

/// <summary>
/// Player death: once the health slider reads 0, the failure dialog follows after 2 seconds.
/// </summary>
public class game_over_player : MonoBehaviour {

    public bool Game_over;
	// Use this for initialization
	void Start () {
	
	}

    public void g_over()
    {
        Game_over = true;
    }
	
	// Update is called once per frame
	void Update () {
       

        if (gameObject.GetComponent<UnityEngine.UI.Slider>().value == 0)
        {
            Invoke("g_over", 2.0f);
                }

        if (Game_over)
        {
            GameObject.Find("UICanvas").GetComponent<UIScript>().Display_value();
            GameObject.Find("UICanvas").GetComponent<UIScript>().Dia_Failed();
            // Cleared so each g_over call shows the dialog once.
            Game_over = false;
            // Disabling stops Update, so no more calls are queued and the dialog shows once.
            enabled = false;

        }
    }
}
