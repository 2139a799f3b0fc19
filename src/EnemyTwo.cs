using UnityEngine;

/// <summary>
/// Drifts down while bouncing between the screen edges, firing straight down every fireAlarm
/// seconds.
/// </summary>
public class EnemyTwo : MonoBehaviour
{
    public float hspeed;   // horizontal speed
   
    public float nextFire;

    public float width = 7f;       // area that the enemy can move in
    public float height = 10f;

    public float vspeed = 3f;      // vert and horiz speed
    public float padding = 0.4f;   // left and right margin for enemy

    public int hp = 6;      // total points

    public int pointValue = 10;   // points given to player when hit
    public int damage = 1;    // how much damage it does to the player when it touches them

    public float fireAlarm = 1f;
    public float projectileSpeed = 5f;

    public AudioClip fireSound;     // sound a projectile makes when fired from enemy
    public AudioClip enemyHit;       // sound the enemy makes when hit
    public GameObject projectile;   // what this enemy fires


    private float xmax;        // field of play boundary
    private float xmin;

    private Rigidbody2D rbody;

    private InteractWithPlayer Stats;

    public float[] startingSpeed = new float[2];

    // Use this for initialization
    void Start()
    {
        Stats = GetComponent<InteractWithPlayer>();
        // Hands this enemy's inspector damage, hp and points to InteractWithPlayer, which other
        // scripts read for collisions.
        Stats.GetStats(damage, hp, pointValue);

        // bounds of our area of play
        Vector3 leftBoundary = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 rightBoundary = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0));

        xmax = rightBoundary.x;
        xmin = leftBoundary.x;

        // Holds +hspeed and -hspeed so the first horizontal direction is one of the two, picked by
        // Choose.ChooseNumber.
        startingSpeed[0] = hspeed;
        startingSpeed[1] = -hspeed;

        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector3(Choose.ChooseNumber(startingSpeed), -vspeed, 0);
        
    }

    // Update is called once per frame
    void Update()
    {

        //adding padding to either side of x position
        float rightSide = transform.position.x + padding;
        float leftSide = transform.position.x - padding;

        // Padding turns the enemy before its center reaches the edge: with padding 0.4 and xmin at
        // -3, it turns once x drops below -2.6. Each branch sets a fixed inward direction rather
        // than flipping, so frames spent past the edge keep the same velocity.
        if (leftSide < xmin)    // determines when enemy reaches left side of field of play
        {
            rbody.velocity = new Vector3(hspeed, -vspeed, 0);
        }

        else if (rightSide > xmax)   // determines when enemy reaches right side of field of play
        {
            rbody.velocity = new Vector3(-hspeed, -vspeed, 0);
        }

        Fire();
    }

    void Fire()
    {

        // checks for when our time is greater than when this enemy can fire again
        if (Time.time > nextFire)
        {
            // fires projectile
            GameObject beam = Instantiate(projectile, transform.position, Quaternion.identity) as GameObject;
            beam.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -projectileSpeed);

            // time will reset after some period - will be our currenttime + some time after the reset
            nextFire = Time.time + fireAlarm;


            AudioSource.PlayClipAtPoint(fireSound, transform.position);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Projectile missile = collision.gameObject.GetComponent<Projectile>();

        if (missile)
        {
            AudioSource.PlayClipAtPoint(enemyHit, transform.position);
        }
    }




}
