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
            // As in rotatte, each frame covers a deltaTime fraction of the gap from the current rotation.
            Vector3 destinationRotation = new Vector3(0, 20, 20);
            if (Quaternion.Angle(transform.rotation, Quaternion.Euler(destinationRotation)) > 0.01f)
            {
                
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(destinationRotation), Time.deltaTime);
            }
            else
            {
                transform.eulerAngles = destinationRotation;
                rotating = false;
            }
        }
    }
}
