/*
 * Opens the doors when the tagged player enters this trigger holding the key; otherwise it asks
 * for the key through the canvas UI script.
 */
using UnityEngine;

public class CheckForKey : MonoBehaviour
{
    private HaveKey key;
    public TweenRotation[] doors = null;
    private UIScript canvasScript;

     void Start()
    {
        key = GameObject.FindGameObjectWithTag("Player").GetComponent<HaveKey>();
        canvasScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            if (!key.GetKey())
            {
                canvasScript.ShowMessage("Please Pick key to unlock the door.");
            }
            else
            {
                
                // Turning off the trigger keeps later entries from starting the doors and the
                // success dialog again.
                this.GetComponent<BoxCollider>().enabled = false;
                foreach (TweenRotation door in doors)
                {
                    door.enabled = true;

                }

                // Success shows two seconds after the doors start turning.
                Invoke("ShowSuccess",2);
               
                
            }
        }
    }

    void ShowSuccess()
    {
        canvasScript.Display_value();
        canvasScript.Dia_Success();

    }

}
