/*
 * When the player enters, this starts the TweenRotation on bag_up; two seconds later it reports
 * success on UICanvas and hides this zone.
 */
using UnityEngine;

public class ontriger_eneter : MonoBehaviour {

    public GameObject bag_up;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Only enables the component, so bag_up must already carry a TweenRotation.
            bag_up.gameObject.GetComponent<TweenRotation>().enabled =true;
            Invoke("LEvel_complee", 2.0f);


        }
    }

    
    public void LEvel_complee()
    {
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Display_value();
        GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Success();
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
