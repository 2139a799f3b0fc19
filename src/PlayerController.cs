using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Ship follows the mouse x and auto-fires. Double click then hold to charge a super shot, released
/// at full charge.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float volume;

    public float projectileSpeed = 8f;          // how fast the off screen shots travel

    public float superProjectileSpeed = 10f;

    /// <summary>
    /// Used as the gap in seconds between volleys: 0.5 gives two volleys per second.
    /// </summary>
    public float shotsPerSecond = 0.5f;         // the amount of shots the player will fire

    public GameObject shot;
    public GameObject superShot;
    public GameObject bubbleCharge;         // the thing the player is charging up

    public Transform shotSpawn;         // holds space to spawn on

    public float nextFire;              // determines when player can fire next

    public int hp = 4;          // health

    public float delay = 0.3f;      // for double tapping

    public float powerUpTimer;        // tracks power up effects

    public GameObject flash;    // effect that plays where enemies hit the player

    public AudioClip bubbleSound;    //  sound for when the bubbles shoot
    public AudioClip superBubbleSound;
    public AudioClip hitSound;
    public AudioClip fullyChagred;

    public float charge;		// for charge up

    public bool one_click;      // for charge up

    public float timer_for_double_click;    // for charge up

    HealthPoints healthUI;      // reference to game manager uysed for changing hp

    Animator p_Animator;

    // Use this for initialization
    void Start()
    {
        healthUI = GameObject.Find("HealthUI").GetComponent<HealthPoints>();

        p_Animator = gameObject.GetComponent<Animator>();

        // Set the speed value.
        p_Animator.speed = 0.5f;

        powerUpTimer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // mouse click for charging up   // makes charge variable = 1


        if (Input.GetMouseButtonDown(0))
        {

            // The first press opens a window of delay seconds. A second press inside it sets
            // charge to 1, which starts charging while the button is held.
            if (!one_click)
            {
                one_click = true;
                timer_for_double_click = Time.time; // if double tapped timer is started
            }
            else
            {

                one_click = false;
                charge++;		// adds one to charge
            }

        }


        // Charge counts frames held, not time: one per frame, bubble at 30, capped at 60. At 60
        // fps a full charge takes about a second.
        if (charge > 0 && Input.GetMouseButton(0)) 
        {
            charge++;



            // The tag check keeps a single charge bubble.
            if (charge >= 30 && GameObject.FindGameObjectsWithTag("BubbleCharge").Length <= 0)  // at half charge - bubble appears
            {
                GameObject newCharge = Instantiate(bubbleCharge, transform.position, Quaternion.identity) as GameObject;    // spawns the charge object at the ships position
                // Parented so the bubble moves with the ship.
                newCharge.transform.parent = transform;

                AudioSource.PlayClipAtPoint(fullyChagred, transform.position);
            }


            // The cap keeps charge at exactly 60, which the release branch tests for.
            if (charge >= 60)           // caps the charge at full
            {
                charge = 60;
            }

        }

        else if (charge == 60)      // upon releasing and charge is full
        {        // super shot            
       
            // Reached only on the first frame after release at full charge. Releasing earlier
            // falls to the reset branch and fires nothing.
            GameObject superBubble = Instantiate(superShot, shotSpawn.position, shotSpawn.rotation) as GameObject;
            superBubble.GetComponent<Rigidbody2D>().velocity = new Vector2(0, +superProjectileSpeed);
            AudioSource.PlayClipAtPoint(superBubbleSound, transform.position, volume);

            charge = 0;         // resets charge to 0
        }

        else
        {
           
            // Runs whenever the button is not held during a charge. It removes one charge bubble
            // and clears the charge.
            if (GameObject.FindGameObjectsWithTag("BubbleCharge").Length > 0)     // checks to see if a charge bubble exists
            {
                Destroy(GameObject.FindWithTag("BubbleCharge"));
            }

            charge = 0;        // when mouse 0 up
        }
    
                                                    // double click for power-up
        if (one_click && (Time.time - timer_for_double_click > delay))
        {
                    
            // A lone click expires after delay seconds, so a later click opens a new window
            // instead of charging.
            one_click = false;

        }

        Move();

        // FIRE WEAPON
        // determines if current time is greater than the time amount we can shoot
        if (Time.time > nextFire)
        {
            
            // this sets nextFire = the current time + the time between shots
            nextFire = Time.time + shotsPerSecond;     // shotsPerSecond is a variable we create and is less than 1

            // assign shot bullets parameters
            Fire();

        }

    }

    // checks when the ship collides with an enemy
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Damage comes from the enemy's InteractWithPlayer, and the same amount goes to the health
        // UI.
        if (collision.gameObject.tag == "Enemy")        // player loses hp when colliding with an enemy
        {
            PlayerHitEffects();     // shake and flash

            int netDamage = collision.GetComponent<InteractWithPlayer>().enemyDamage;
        
            hp -= netDamage;

            healthUI.GetHealthPoints(netDamage);

            // Die destroys the ship only at hp 0 or below. The hit sound still plays because
            // PlayClipAtPoint uses its own temporary object.
            Die();
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
        }

        // when an enemy shot collides with a player
        Projectile missile = collision.GetComponent<Projectile>();

        if (missile)            // player loses hp from enemy project hitting them
        {
            PlayerHitEffects();     // shake and flash

            hp -= missile.GetDamage();

            healthUI.GetHealthPoints(missile.GetDamage());      // passes damage amount of missile to healthUI

            missile.Hit();      // calls the missile function referenced in Projectile scrpt
            Die();
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
        }

        // power up for the player's hp
        PowerUpHP powerUp = collision.GetComponent<PowerUpHP>();

        // Heals only below 4, the starting hp. At full health the pickup still scores and removes
        // itself in PowerUpHP.
        if (powerUp && hp < 4)
        {
            hp++;
            healthUI.AddHealthPoints(1);
        }

        // power up to change shooting direction
        PowerUpBubble powerUpB = collision.GetComponent<PowerUpBubble>();

        if (powerUpB)
        {
            // Pickups stack: each adds 14 volleys of side shots.
            powerUpTimer += 14;       // adds 14 extra volleys
        }

        // for boss lasers
        BossLaser laser = collision.GetComponent<BossLaser>();

        // Laser hits skip the shake and flash.
        if (laser)
        {
            hp -= laser.GetDamage();

            healthUI.GetHealthPoints(laser.GetDamage());      // passes damage amount of laser to healthUI

            Die();
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
        }



    }

    void Fire()
    {
        // Auto-fire and side shots happen only while charge is 0, so charging pauses them and
        // powerUpTimer counts only volleys actually fired.
        if (charge == 0)
        {
            // creates projectile and assigns its values
            GameObject beam = Instantiate(shot, shotSpawn.position, shotSpawn.rotation) as GameObject;        // shot position and spawn
            beam.GetComponent<Rigidbody2D>().velocity = new Vector2(0, projectileSpeed);        // speed, can be set in inspector
            AudioSource.PlayClipAtPoint(bubbleSound, transform.position);       // transform.position will place the sound where the object location is at the moment

            // Begins function to fire shots that travel in different directions
            // Normally bubble travels in a fieed direction
            // powers up activate more shots
            if (powerUpTimer > 0)
            {
                // This also sets the volume later used for the super shot sound. Until the first
                // powered volley, that sound uses the inspector value.
                volume = 0.5f;      // sets volume for this sound.  

                GameObject beam1 = Instantiate(shot, shotSpawn.position, shotSpawn.rotation) as GameObject;
                // Local-space velocity (±1, projectileSpeed), so side shots drift 1 unit sideways
                // per 8 up at the default speed.
                beam1.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(1, projectileSpeed, 0));        // goes towards 1 pos on the x
                AudioSource.PlayClipAtPoint(bubbleSound, transform.position, volume);       // transform.position will place the sound where the object location is at the moment

                GameObject beam2 = Instantiate(shot, shotSpawn.position, shotSpawn.rotation) as GameObject;
                beam2.GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(new Vector3(-1, projectileSpeed, 0));      // goes towards -1 pos on the x
                AudioSource.PlayClipAtPoint(bubbleSound, transform.position, volume);       // transform.position will place the sound where the object location is at the moment

                powerUpTimer--;
            }

        }
        
    }


    void Move()
    {
        // allows us to chek where mouse is instead of keyboard arrows on screen
        Vector3 ourPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // X is clamped to ±3 world units, and y never changes.
        var shipPos = new Vector3(Mathf.Clamp(ourPos.x, -3f, 3f), transform.position.y, 0);     // clamping for screen
        transform.position = shipPos;
    }

    void Die()
    {

        // destroy the player when their hp is below a certain amount
        if (hp <= 0)
        {

            Destroy(this.gameObject);

        }
    }



    void PlayerHitEffects()
    {
        Camera.main.GetComponent<CameraControl>().Shake(0.1f, 5, 2f);       // shake effect when hit
        // The flash is always placed at the world origin, not at the hit.
        Instantiate(flash, new Vector3(0,0,0), Quaternion.identity);  // flash effect when hit
    }


}
