using UnityEngine;

/// <summary>
/// Spawns pickups from a table that changes with the score, using the same pattern as SpawnEnemies.
/// </summary>
public class PowerUpSpawn : MonoBehaviour
{

    public GameObject hp_powerup;		// what is actually spawned
    public GameObject bubble_powerup;

    public GameObject[] powerUps = new GameObject[8];       // array of all the spawnable power-ups

    private Vector2 whereToSpawn;       // where the powerups spawn

    private float spawnRate;            // rate of time between spawns

    private float randX;                // random x position

    private float nextSpawn;            // determines next time it can spawn
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (ScoreKeeper.score >= 0)
        {
            // Base gap of 5 seconds, overridden by the blocks below once their thresholds are
            // reached.
            spawnRate = 5f;
        }

        if (ScoreKeeper.score >= 400)
        {
            // Only slots 5 and 6 change with the score. The other slots keep their inspector
            // content.
            powerUps[5] = bubble_powerup;
            powerUps[6] = bubble_powerup;
            spawnRate = Random.Range(2f, 3.5f);
        }

        if (ScoreKeeper.score >= 800)
        {
            // At 800 slot 5 switches back to the hp pickup.
            powerUps[5] = hp_powerup;
            powerUps[6] = bubble_powerup;
            spawnRate = Random.Range(3.5f, 4f);
        }

        //if the time is greater than the next spawn time (current time + some value we choose)
        if (Time.time > nextSpawn)
        {                                               // what spawn rate always is should pass whatever value we assigned to it when time greater than nextspawn

            // With nextSpawn starting at 0, the first pickup appears on the first frame.
            nextSpawn = Time.time + spawnRate;      // if we don't reset next spawn every time this is less than spawn rate every frame will be spawning a power-up

            // The x range is fixed in world units, slightly wider than the enemy range.
            randX = Random.Range(-2.7f, 2.7f);      // finds a value between these two numbers to determine .x of Vec2
            whereToSpawn = new Vector2(randX, transform.position.y);    // based on random x and position of game object

            Instantiate(Choose.ChooseProb(powerUps), whereToSpawn, Quaternion.identity);       // instantiates power-up type based on probability of chosen object
        }
    }
}
