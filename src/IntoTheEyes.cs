/*
 * Drains a UI slider by 40 units per second while amISeen is true and refills it otherwise. Once
 * the slider drops below 1, a failure message shows and the failure dialog follows 1.5 seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntoTheEyes : MonoBehaviour
{
    private Slider eyesSlider;
    public bool amISeen ;
    bool check;
    UIScript script;
    // Start is called before the first frame update
    void Start()
    {
        eyesSlider = GameObject.FindGameObjectWithTag("IntoEyes").GetComponent<Slider>();
        script = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
        check = amISeen = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (amISeen)
        {

            eyesSlider.value -= Time.deltaTime * 40;
        }
        else
        {
          
            eyesSlider.value += Time.deltaTime * 40;
        }

        // The check flag makes the failure fire only once, even while the slider stays low.
        if(eyesSlider.value < 1.0f && !check)
        {
            check = true;
            script.ShowMessage("Mission incomplete ! You are visible in Camera.");
            Invoke("ShowFailed", 1.5f);

        }


    }

    void ShowFailed()
    {
        script.Dia_Failed();


    }

}
