using UnityEngine;

public class rotate_bag : MonoBehaviour {

    
    public bool rotating;
	// Use this for initialization
	void Start () {
	
	}


    

    // Update is called once per frame
    public void Update()
    {
        if (rotating)
        {
            // Both ends are constants. With deltaTime 0.02, X is set to -90 + 90 × 0.02 = -88.2.
            Vector3 destinationRotation = new Vector3(0, 20, 20);
            Vector3 initialRotation = new Vector3(-90, 20, 20);
            if (Vector3.Distance(initialRotation, destinationRotation) > 0.01f)
            {
                
                transform.eulerAngles = Vector3.Lerp(initialRotation, destinationRotation, Time.deltaTime);
            }
            else
            {
                transform.eulerAngles = destinationRotation;
                rotating = false;
            }
        }
    }
}
