using UnityEngine;

/// <summary>
/// Falls at a constant speed while steering horizontally toward the object named "Player".
/// </summary>
public class EnemyThree : MonoBehaviour
{
    public float hspeed;
    public float vspeed;

    public int damage = 2;     // how much damage it does to the player when it touches them
    public int hp = 4;           // total points
    public int pointValue = 15;  // points given to player when destroyed

    Animator e_Animator;

    private Rigidbody2D rbody;

    private InteractWithPlayer Stats;

    private float distanceToPlayer;
    private float ourX;
  

    // Use this for initialization
    void Start()
    {
        Stats = GetComponent<InteractWithPlayer>();
        Stats.GetStats(damage, hp, pointValue);


        rbody = GetComponent<Rigidbody2D>();

        // Overwrites any inspector values of hspeed and vspeed with 2 and 6.
        hspeed = 2;
        vspeed = 6;

        rbody.velocity = new Vector2(0, -vspeed);
        
    }

  
    // Update is called once per frame
    void Update()
    {
        var Player = GameObject.Find("Player");
        float xPos = Player.transform.position.x;

        float xOfThis = transform.position.x;


        // When both x values are exactly equal, neither branch runs and the last velocity is kept.
        if (xOfThis > xPos)
        {

            rbody.velocity = new Vector2(-hspeed, -vspeed);

        }

        else if (xOfThis < xPos)
        {

            rbody.velocity = new Vector2(hspeed, -vspeed);

        }


    }   
  
}
