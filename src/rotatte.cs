using UnityEngine;

public class rotatte : MonoBehaviour {

    
    public bool rotating;

    
    public void Update()
    {
		if(rotating)
		{
			Vector3 destinationRotation = new Vector3(-90,0,0);
			if(Vector3.Distance(transform.eulerAngles,destinationRotation)>0.01f)
			{
				// Each frame covers a deltaTime fraction of the remaining gap. For example, 0.02
				// of 90 degrees is 1.8.
				transform.eulerAngles = Vector3.Lerp(transform.rotation.eulerAngles,destinationRotation,Time.deltaTime);
			}else
			{
				transform.eulerAngles = destinationRotation;
				rotating = false;
			}
		}

       
    }
}
