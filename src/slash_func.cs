/*
 * Plays this object's AudioSource each time click is called; Start must run first to fetch it.
 */
using UnityEngine;

public class slash_func : MonoBehaviour {

    private AudioSource audioSource;

	// Use this for initialization
	void Start () {

        audioSource = gameObject.GetComponent<AudioSource>();
	
	}

    void Update()
    {

    }
    
    public void click()
    {
        audioSource.Play();
    }

   
}
