using UnityEngine;

/// <summary>
/// Lowers the shared enemy count when this health slider reaches 0, and wins the level when the
/// count hits 0.
/// </summary>
public class game_over_enemy : MonoBehaviour {

    public bool Game_complete;
	// Use this for initialization
	void Start () {
	
	}

    public void g_complete()
    {
        Game_complete = true;
    }
	// Update is called once per frame
	void Update () {



        if (gameObject.GetComponent<UnityEngine.UI.Slider>().value == 0 )
        {
           
            g_complete();
           
        }

        if (Game_complete)
        {
            // current_enemy lives on UIScript and is shared by every enemy script.
            GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().current_enemy--;
            // Disabling stops Update, so this enemy lowers the count only once.
            enabled = false;
            // Success fires at 0, unlike check_map, which waits for 1.
            if(GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().current_enemy == 0)
            {
                GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
                GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Success();

            }
        }
    }
}
