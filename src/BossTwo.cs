using AIStates;
using UnityEngine;

/// <summary>
/// Second boss. It descends to 60% of the screen height and strafes. At random intervals it
/// charges, then fires a laser from below itself.
/// </summary>
public class BossTwo : MonoBehaviour
{
    // boss variables
    public float vspeed = 0.5f; // speed of boss two
    public float hspeed = 1; // horzietal speed when finding position
    public int damage = 4;
    public int hp = 210; // heath points
    public int pointValue = 1500; // points gained when boss is beaten
    
    //boss timers.
    public float chargeTimer;
    /// <summary>
    /// Pool of wait times in seconds. Start overwrites it with 2, 3 and 4, so values set in the
    /// inspector are ignored.
    /// </summary>
    public float[] randomTimes = new float[3]; // random number picked from this array
    
    // sounds
    public AudioClip fireSound;
    public AudioClip bossHit;
    public AudioClip bossHitsb;
    public GameObject bossLaser;

    // initialize
    private float screenMiddle;
    private Rigidbody2D rbody;
    private InteractWithPlayer Stats;

    #region AIStateMachine
    public StateMachine<BossTwo> stateMachine { get; set; }
    #endregion AIStateMachine

    private void Start()
    {
        #region state machine
        // Created in Start. stateMachine is null before then.
        stateMachine = new StateMachine<BossTwo>(this);
        #endregion
        
        // insert stats for enemy plane to enemy stats
        Stats = gameObject.GetComponent<InteractWithPlayer>();
        Stats.GetStats(damage, hp, pointValue);

        //tell enemy plane to start moving downwards
        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector2(0, -vspeed);

        randomTimes[0] = 2f;
        randomTimes[1] = 3f;
        randomTimes[2] = 4f;
        // The first charge delay is drawn from the pool. Choose.ChooseNumber is expected to pick
        // one of its entries.
        chargeTimer = Choose.ChooseNumber(randomTimes);
    }

    // Update is called once per frame
    void Update()
    {
       Vector2 worldPoint = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0.6f));
       screenMiddle = worldPoint.y;
       // if boss reaches a certain point, the boss will move to either charge up then fire
       if (transform.position.y <= screenMiddle)
       {
           // Zeroed every frame, but the strafe states run later in this Update and reapply their
           // velocity.
           rbody.velocity = new Vector2(0, 0);

           // Starts strafing only if no boss state is active yet. It must not interrupt the charge
           // or fire states.
           if (stateMachine.currentState != BossTwoStrafeLeft.Instance
               && stateMachine.currentState != BossTwoStrafeRight.Instance
               && stateMachine.currentState != BossTwoCharge.Instance
               && stateMachine.currentState != BossTwoFire.Instance)
           {
               stateMachine.ChangeState(BossTwoStrafeLeft.Instance);
           }

           // The charge countdown runs only while strafing, so charging and firing do not eat into
           // the next delay.
           if (stateMachine.currentState != BossTwoCharge.Instance
               && stateMachine.currentState != BossTwoFire.Instance)
           {
               chargeTimer -= Time.deltaTime;
               if (chargeTimer <= 0)
               {
                   stateMachine.ChangeState(BossTwoCharge.Instance);
                   // A new delay is drawn right after entering charge, so each cycle waits 2, 3 or
                   // 4 seconds of strafing.
                   chargeTimer = Choose.ChooseNumber(randomTimes);
               }
           }

           // Spawns at most one laser at a time. The tag lookup scans the whole scene every frame
           // during the fire state. The laser prefab must carry the BossLaser tag, or a laser
           // would spawn every frame.
           if (stateMachine.currentState == BossTwoFire.Instance
               && GameObject.FindGameObjectsWithTag("BossLaser").Length <= 0)
           {
               
               Vector3 pos = transform.position;
               // The spawn point sits 3.43 units below and 0.02 units right of the boss's pivot.
               float py = pos.y - 3.43f;
               Vector3 pos2 = transform.position;
               float px = pos2.x + 0.02f;
               Vector2 spawnPos = new Vector2(px, py);
               Instantiate(bossLaser, spawnPos, Quaternion.identity);
               AudioSource.PlayClipAtPoint(fireSound, transform.position);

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
}
