using AIStates;
using UnityEngine;

/// <summary>
/// Third boss. It descends to 80% of the screen height, charges, then stays in the attack state
/// firing spreads on a cooldown.
/// </summary>
public class BossThree : MonoBehaviour
{
    // prefabs
    public GameObject bossProjectile; // projectile that boss fires

    //boss variables
    public float vspeed = 1; // speed of boss three
    public int damage = 4;
    public int hp = 100; // heath points
    public int pointValue = 2000; // points gained when boss is beaten

    //timers
    public float fireAlarm = 0.5f;
    public float projectileSpeed = 1f;
    public float waitAlarm = 2f;
    /// <summary>
    /// Time.time value after which the next volley may fire. Initially 0, so the first attack frame
    /// fires.
    /// </summary>
    public float nextFire;
    
    // sounds
    public AudioClip fireSound;
    public AudioClip bossHit;
    public AudioClip bossHitsb;
    
    // initialize
    private float screenPart;
    private Rigidbody2D rbody;
    private InteractWithPlayer Stats;

    #region AIStateMachine
    public StateMachine<BossThree> stateMachine { get; set; }
    #endregion AIStateMachine

    private void Start()
    {
        #region state machine
        // Created in Start. stateMachine is null before then.
        stateMachine = new StateMachine<BossThree>(this);
        #endregion
        
        // insert stats for enemy plane to enemy stats
        Stats = gameObject.GetComponent<InteractWithPlayer>();
        Stats.GetStats(damage, hp, pointValue);

        //tell enemy plane to start moving downwards
        rbody = GetComponent<Rigidbody2D>();
        // Descends at vspeed until Update zeroes the velocity at the stop line.
        rbody.velocity = new Vector2(0, -vspeed);
    }

    void Update()
    { 
        // if boss gets to a certain point, it will go into its attack phase
        Vector2 worldPoint = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0.8f));
        screenPart = worldPoint.y;
        if (transform.position.y <= screenPart)
        {
            rbody.velocity = new Vector2(0, 0);
            // Enters charge only from no state. Once attacking, the boss never returns to charge.
            if (stateMachine.currentState != BossThreeCharge.Instance
                && stateMachine.currentState != BossThreeAttack.Instance)
            {
                stateMachine.ChangeState(BossThreeCharge.Instance);
            }

            // Firing is driven here rather than by the attack state, and is limited by the Fire
            // cooldown.
            if (stateMachine.currentState == BossThreeAttack.Instance)
            {
                Fire();
            }
        }
        
        stateMachine.Update();
    }
    
    // when boss is hit by player, play a sound
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Projectile projectile = collision.gameObject.GetComponent<Projectile>();
        SuperBubble bubble = collision.gameObject.GetComponent<SuperBubble>();

        if (projectile)
        {
            AudioSource.PlayClipAtPoint(bossHit, transform.position);
        }

        if (bubble)
        {
            AudioSource.PlayClipAtPoint(bossHitsb, transform.position);
        }
    }
    
    // boss fires 3 projectiles in a downward spread
    private void Fire()
    {
        // Three-way spread. With projectileSpeed 1 the side shots travel at (±0.7, -1), about 35°
        // off vertical.
        if (Time.time > nextFire)
        {
            GameObject fired = (GameObject) Instantiate(bossProjectile, transform.position, Quaternion.identity);
            fired.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -projectileSpeed);
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            GameObject fired1 = (GameObject) Instantiate(bossProjectile, transform.position, Quaternion.identity);
            fired1.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(-0.7f, -projectileSpeed, 0));
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            GameObject fired2 = (GameObject) Instantiate(bossProjectile, transform.position, Quaternion.identity);
            fired2.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(0.7f, -projectileSpeed, 0));
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            // With fireAlarm 0.5, the boss fires at most two volleys per second.
            nextFire = Time.time + fireAlarm;
        }
    }
}
