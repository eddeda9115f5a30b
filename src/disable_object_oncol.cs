using UnityEngine;

/// <summary>
/// Only holds Obj_to_disable for the inspector and has no behaviour of its own.
/// </summary>
public class disable_object_oncol : MonoBehaviour {



    public GameObject Obj_to_disable;

    
	// Use this for initialization
	void Start () {
	
	}

	

	// Update is called once per frame
	void Update () {
	
	}
}
