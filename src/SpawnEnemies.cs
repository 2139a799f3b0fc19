using UnityEngine;

/// <summary>
/// Each frame rebuilds the enemy table and spawn delay from the score. Blocks are checked in rising
/// order, so the highest threshold reached has the last word.
/// </summary>
public class SpawnEnemies : MonoBehaviour {


    public GameObject enemy_one;        // reference to first enemy shape
    public GameObject enemy_two;        // reference to second enemy shape
    public GameObject enemy_three;      // reference to third enemy shape
    public GameObject[] Enemies = new GameObject[1];

    public GameObject boss_one;		// reference 1
    public GameObject boss_two;		// reference 2
    public GameObject boss_three;	// reference 3



    private bool soloBoss;

    private Vector2 whereToSpawn;

    private float spawnRate;            // rate of time between spawns

    private float randX;                // random x position

    private float nextSpawn;            // time gap between next spawn

    private int bossSpawns;		// number of times a boss has spawned


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


        // At exactly 50 this block and the next both match, and the next one wins.
        if (ScoreKeeper.score <= 50)
        {
            spawnRate = Random.Range(0.5f, 1.5f);
        }

        if (ScoreKeeper.score >= 50)
        {         
            spawnRate = Random.Range(0.25f, 1f);
        }


        // From here blocks overwrite single slots of Enemies. Slots a block leaves alone keep what
        // lower thresholds put there, so the table at a given score depends on every block below
        // it.
        if (ScoreKeeper.score >= 100)
        {         
            Enemies[0] = enemy_two;
            Enemies[1] = enemy_two;
            Enemies[2] = enemy_two;
            Enemies[3] = enemy_two;
            Enemies[4] = enemy_two;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_two;
            Enemies[7] = enemy_two;
            // spawnRate is re-rolled every frame, so the delay used is whatever was drawn on the
            // frame a spawn happens.
            spawnRate = Random.Range(1.5f, 3f);

        }

        if (ScoreKeeper.score >= 200)
        {
            spawnRate = Random.Range(0.25f, 2.5f);
        }
        
        if (ScoreKeeper.score >= 300)
        {
            Enemies[0] = enemy_one;
            Enemies[1] = enemy_one;
            Enemies[2] = enemy_one;
            Enemies[3] = enemy_one;
            Enemies[4] = enemy_one;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_two;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.25f, 1.3f);
        }

        if (ScoreKeeper.score >= 500)
        {
            Enemies[7] = enemy_two;
            spawnRate = Random.Range(0.25f, 1.3f);
        }

        if (ScoreKeeper.score >= 700)
        {
            Enemies[5] = enemy_one;
            Enemies[6] = enemy_one;
            Enemies[7] = enemy_one;
            spawnRate = Random.Range(0.25f, 1f);
        }

        if (ScoreKeeper.score >= 800)
        {
            Enemies[4] = enemy_two;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_two;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.25f, 1.2f);
        }

        if (ScoreKeeper.score >= 1200)
        {
            Enemies[7] = enemy_two;
            spawnRate = Random.Range(0.25f, 1f);
        }

        if (ScoreKeeper.score >= 1400)
        {
            Enemies[0] = enemy_two;
            Enemies[1] = enemy_two;
            Enemies[2] = enemy_two;
            Enemies[3] = enemy_two;
            spawnRate = Random.Range(0.25f, 2f);

        }

        // bossSpawns fixes the boss order: boss_one at 1500, boss_two at 4500, boss_three at 8000,
        // then again at 10500, 11500 and 13000. The count rises even when CallBoss spawns nothing
        // because a Boss already exists, so that boss is not retried.
        if (ScoreKeeper.score >= 1500 && bossSpawns == 0)
        {
            CallBoss(boss_one);		// call boss one
            bossSpawns++;
            // Only the first boss stops regular spawns, from 1500 until the score reaches 2500.
            soloBoss = true;
        }

        if (ScoreKeeper.score >= 2500)
        {
            soloBoss = false;

            Enemies[0] = enemy_one;
            Enemies[1] = enemy_one;
            Enemies[2] = enemy_one;
            Enemies[3] = enemy_one;
            Enemies[4] = enemy_one;
            Enemies[5] = enemy_one;
            spawnRate = Random.Range(0.25f, 1.2f);

        }


        if (ScoreKeeper.score >= 3000)
        {
            Enemies[4] = enemy_two;
            Enemies[5] = enemy_two;
        }

        if (ScoreKeeper.score >= 4000)
        {
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_two;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.25f, 1f);

        }


        if (ScoreKeeper.score >= 4500)
        {
            Enemies[4] = enemy_one;
            Enemies[5] = enemy_one;
            Enemies[6] = enemy_one;
            Enemies[7] = enemy_one;
            // From 4500 the delay is a fixed 0.6 seconds instead of a random range.
            spawnRate = 0.6f;

            if (bossSpawns == 1){

                CallBoss(boss_two);		// call boss two
                bossSpawns++;
            }
        }

        if (ScoreKeeper.score >= 6000)
        {
            Enemies[3] = enemy_two;
            Enemies[4] = enemy_two;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_three;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.25f, 1f);

        }


        if (ScoreKeeper.score >= 8000)
        {
            Enemies[3] = enemy_one;
            Enemies[4] = enemy_three;
            Enemies[5] = enemy_three;
            Enemies[6] = enemy_three;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.5f, 1.5f);

            if (bossSpawns == 2){

                CallBoss(boss_three);		// call boss three
                bossSpawns++;
            }


        }

        if (ScoreKeeper.score >= 10000)
        {
            Enemies[3] = enemy_two;
            Enemies[4] = enemy_two;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_three;
            Enemies[7] = enemy_three;
            spawnRate = Random.Range(0.25f, 1f);

        }



        if (ScoreKeeper.score >= 10500)
        {
            Enemies[3] = enemy_one;
            Enemies[4] = enemy_one;
            Enemies[5] = enemy_one;
            Enemies[6] = enemy_one;
            Enemies[7] = enemy_one;
            spawnRate = 0.6f;


            if (bossSpawns == 3){

                CallBoss(boss_one);		// call boss one again
                bossSpawns++;
            }


        }

        if (ScoreKeeper.score >= 11500)
        {
            Enemies[0] = enemy_three;
            Enemies[1] = enemy_three;
            Enemies[2] = enemy_three;
            Enemies[3] = enemy_three;
            Enemies[4] = enemy_three;
            Enemies[5] = enemy_three;
            Enemies[6] = enemy_three;
            Enemies[7] = enemy_three;
            spawnRate = 1f;


            if (bossSpawns == 4){

                CallBoss(boss_two);		// call boss two again
                bossSpawns++;
            }


        }

        if (ScoreKeeper.score >= 13000)
        {
            Enemies[0] = enemy_one;
            Enemies[1] = enemy_one;
            Enemies[5] = enemy_two;
            Enemies[6] = enemy_two;
            Enemies[7] = enemy_two;


            if (bossSpawns == 5){

                CallBoss(boss_three);		// call boss three again
                bossSpawns++;


            }


        }




        //if the time is greater than the next spawn time (current time + some value we choose) and we can spawn = true
        if (Time.time > nextSpawn && soloBoss == false)	// what spawn rate always is should pass whatever value we assigned to it when time greater than nextspawn
        {
            // The next spawn time is set before spawning, so at most one enemy comes per spawnRate
            // gap.
            nextSpawn = Time.time + spawnRate;      // if we don't reset next spawn every time this is less than spawn rate every frame will be spawning an enemy

            // The x range is fixed in world units. The y is this spawner's own position.
            randX = Random.Range(-2.6f, 2.6f);      // finds a value between these two numbers to determine .x of Vec2
            whereToSpawn = new Vector2(randX, transform.position.y);    // based on random x and position of game object

            Instantiate(Choose.ChooseProb(Enemies), whereToSpawn, Quaternion.identity);       // instantiates enemy type based on probability of chosen object
        }

    }


    /// <summary>
    /// Spawns only when no object tagged "Boss" exists, at viewport y 1.2, above the top of the
    /// screen.
    /// </summary>
    private void CallBoss(GameObject boss)
    {

        Vector2 bossPosition = Camera.main.ViewportToWorldPoint(new Vector2(0.5f, 1.2f));
        int bossLength = GameObject.FindGameObjectsWithTag("Boss").Length;

        if (bossLength <= 0)
        {
            Instantiate(boss, bossPosition, Quaternion.identity);
        }

    }

}
