/*
 * Brings corridor enemies in one at a time: when the current enemy's health slider reaches 0, the
 * root of the next entry is activated.
 */
using UnityEngine;

public class enemy_corridor : MonoBehaviour {


    public GameObject[] Enemies;

    public int cur_index,total_index;
	// Use this for initialization
	void Start () {
        cur_index = 0;
        // Advancing stops at index 4, so Enemies needs at least five entries.
        total_index = 4;
	}
	
	// Update is called once per frame
	void Update () {
        if (Enemies[cur_index].gameObject.GetComponent<UnityEngine.UI.Slider>().value == 0 && cur_index < total_index)
        {
            cur_index++;
            Enemies[cur_index].gameObject.transform.root.gameObject.SetActive(true);
        }

     
	}
}
