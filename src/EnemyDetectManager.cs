using UnityEngine;

public class EnemyDetectManager : MonoBehaviour
{
    public int howManyEnemey;
    public int enemyCounter;
    float time;

    bool check;

    // Start is called before the first frame update
    void Start()
    {
        enemyCounter = 0;
        check = false;
        time = 2f;


    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;

        // Checked every 1.5 seconds after an initial 2-second delay, not every frame.
        if(time < 0)
        {
            time = 1.5f;
            if(enemyCounter >= howManyEnemey)
            {
                check = true;
            }
        }

    }

     public void ISawPlayer()
    {
        // Each enemy calls this once at most.
        enemyCounter++;
    }
}
