using UnityEngine;

public class rotate_key : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
        // Turns 10 degrees about local Y per frame, so its speed depends on frame rate.
        gameObject.transform.Rotate(new Vector3(0, 10, 0));

	}
}
