using UnityEngine;

/// <summary>
/// Plays the attached AudioSource when click is called.
/// </summary>
public class slash_func : MonoBehaviour {

    private AudioSource srccc;

	// Use this for initialization
	void Start () {

        // Cached once, so an AudioSource must be on this object at Start.
        srccc = gameObject.GetComponent<AudioSource>();
	
	}

    void Update()
    {

    }
    
    public void click()
    {
        srccc.Play();
    }

   
}
