using UnityEngine;

/// <summary>
/// Finish trigger: shows success and hides itself so it fires once.
/// </summary>
public class level_cleared : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject.Find("UICanvas").GetComponent<UIScript>().Display_value();
            GameObject.Find("UICanvas").GetComponent<UIScript>().Dia_Success();
            gameObject.SetActive(false);

        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
