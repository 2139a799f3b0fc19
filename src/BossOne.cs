/*
 * Drives the first boss. It drifts downward at vspeed until it reaches three quarters of the
 * viewport height. It then stops and hands horizontal movement to the two strafe states, which
 * switch between each other. Separately, waitAlarm counts down. Once it expires, Fire is attempted
 * every frame, and nextFire limits how often a volley actually spawns.
 */
using AIStates;
using UnityEngine;

public class BossOne : MonoBehaviour
{
    // boss variables
    public float vspeed = 0.5f; // speed of boss one
    public float hspeed = 1; // horzietal speed when finding position
    public int damage = 4;
    public int hp = 130; // heath points
    public int pointValue = 1000; // points gained when boss is beaten

    //boss timers.
    public float fireAlarm = 0.5f;
    public float projectileSpeed = 1f;
    public float waitAlarm = 2f;
    public float nextFire;
    
    // sounds
    public AudioClip fireSound;
    public AudioClip bossHit;
    public AudioClip bossHitsb;
    public GameObject projectile;
    
    
    // initialize
    private float screenMiddle;
    private Rigidbody2D rbody;
    private InteractWithPlayer Stats;
    private Animator myAnimator;
    
    // gets instance values of bossone's AI
    
    #region AIStateMachine
    public StateMachine<BossOne> stateMachine { get; set; }
    #endregion AIStateMachine

    private void Start()
    {
        #region state machine
        stateMachine = new StateMachine<BossOne>(this);
        #endregion
        
        // insert stats for enemy plane to enemy stats
        Stats = gameObject.GetComponent<InteractWithPlayer>();
        // Passes damage, hp and pointValue as int values once, so later changes to these fields do
        // not reach InteractWithPlayer.
        Stats.GetStats(damage, hp, pointValue);

        //tell enemy plane to start moving downwards
        rbody = GetComponent<Rigidbody2D>();
        // Starting downward drift. This class changes it only when the stop line is reached.
        rbody.velocity = new Vector2(0, -vspeed);
        myAnimator = GetComponent<Animator>();
        myAnimator.speed = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        //boss stops before the middle, then changes states

        Vector2 worldPoint = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0.75f));
        // Recomputed every frame from the main camera, so the stop line follows any camera change.
        screenMiddle = worldPoint.y;
        // waitAlarm keeps falling past zero, so after the first 2 seconds (the default) the attack
        // animation restarts and Fire is called on every frame.
        waitAlarm -= Time.deltaTime;
        if (waitAlarm <= 0)
        {
            Fire();
            myAnimator.Play("boss_one_attack");
            myAnimator.speed = 0.3f;
        }
        
        // Below the line, velocity is zeroed each frame; the strafe state run by
        // stateMachine.Update below sets the horizontal speed again.
        if (transform.position.y <= screenMiddle)
        {
            rbody.velocity = new Vector2(0, 0);
            // Enters the right strafe only the first time; afterwards the strafe states hand off
            // to each other and this guard leaves them alone.
            if (stateMachine.currentState != BossStrafeRightState.Instance
                && stateMachine.currentState != BossStrafeLeftState.Instance)
            {
            stateMachine.ChangeState(BossStrafeRightState.Instance);
            }
        }
        
        stateMachine.Update();
    }

    void Fire()
    {
        // nextFire holds the earliest time for the next volley: a volley at 3.0 with fireAlarm 0.5
        // blocks others until after 3.5.
        if (Time.time > nextFire)
        {
            GameObject fired = (GameObject) Instantiate(projectile, transform.position, Quaternion.identity);
            fired.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -projectileSpeed);
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            GameObject fired1 = (GameObject) Instantiate(projectile, transform.position, Quaternion.identity);
            // Side shots use x of -2 and +2 with the same downward speed, turned by the boss
            // rotation; the centre shot is not rotated.
            fired1.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(-2f, -projectileSpeed, 0));
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            GameObject fired2 = (GameObject) Instantiate(projectile, transform.position, Quaternion.identity);
            fired2.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(2f, -projectileSpeed, 0));
            AudioSource.PlayClipAtPoint(fireSound, transform.position);
            nextFire = Time.time + fireAlarm;
        }
    }
    
    // when boss is hit by player, play a sound
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Both checks are independent, so an object carrying both components plays both sounds.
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
}
