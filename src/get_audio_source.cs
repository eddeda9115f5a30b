using UnityEngine;

/// <summary>
/// Fills allAudioSources with every active AudioSource in the scene when it starts.
/// </summary>
public class get_audio_source : MonoBehaviour {

    public AudioSource[] allAudioSources;
	// Use this for initialization
	void Start () {


        StopAllAudio();
                   
	}

    void StopAllAudio()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
