using UnityEngine;

/// <summary>
/// Reveals the key when this enemy object is destroyed.
/// </summary>
public class enemy_key_Sc : MonoBehaviour {

    UIScript script;
    public GameObject key;
	// Use this for initialization
	void Start () {
        script = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
	}

    /// <summary>
    /// OnDestroy also fires when the scene unloads, not only on death; then the key stays hidden.
    /// </summary>
    void OnDestroy()
    {
        if (!gameObject.scene.isLoaded)
            return;
        key.gameObject.SetActive(true);
        script.ShowMessage("Pick up Key and open the door");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
