/*
 * Checks about once a second whether this enemy can see its target. The first time it can, it
 * reports one sighting to the tagged enemy manager and stops.
 */
using UnityEngine;

public class EnemyDetectPlayer : MonoBehaviour
{

    Invector.v_AIMotor enemy;

    bool check;

    float time;

    EnemyDetectManager enemyManager;

    // Start is called before the first frame update
    void Start()
    {
        check = false;
        enemy = GetComponent<Invector.v_AIMotor>();
        enemyManager = GameObject.FindGameObjectWithTag("EnemyManager").GetComponent<EnemyDetectManager>();
    }

    private void OnDestroy()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The time field starts at zero, so the first check runs on the first frame.
        time -= Time.deltaTime;
        if (!check)
        {
           
            if (time < 0)
            {
                time = 1f;
                if (enemy.canSeeTarget())
                {
                    check = true;
                    enemyManager.ISawPlayer();
                    // Disabling the component stops Update, so each enemy reports at most once.
                    enabled = false;
                }
            }
            
        }

    }


}
