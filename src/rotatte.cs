/*
 * While rotating is true, eases toward Euler (-90, 0, 0), then snaps exactly there and clears the
 * flag.
 */
using UnityEngine;

public class rotatte : MonoBehaviour {

    
    public bool rotating;

    
    public void Update()
    {
		if(rotating)
		{
			Vector3 destinationRotation = new Vector3(-90,0,0);
			if(Quaternion.Angle(transform.rotation,Quaternion.Euler(destinationRotation))>0.01f)
			{
				// Moves a deltaTime share of the remaining gap each frame.
				transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(destinationRotation),Time.deltaTime);
			}else
			{
				transform.eulerAngles = destinationRotation;
				rotating = false;
			}
		}

       
    }
}
