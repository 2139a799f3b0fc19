using UnityEngine;

/// <summary>
/// Basic enemy that flies straight down at a fixed speed.
/// </summary>
public class EnemyOne : MonoBehaviour
{
    public int vspeed;
    public int damage;
    public int hp = 2;
    public int pointValue = 5;
    private Rigidbody2D rbody;

    private InteractWithPlayer Stats;

    // Start is called before the first frame update
    void Start()
    {
        //insert stats for enemy plane to enemy stats
        Stats = gameObject.GetComponent<InteractWithPlayer>();
        // Hands this enemy's damage, hp and points to the shared contact component.
        Stats.GetStats(damage, hp, pointValue);
    }

    // Update is called once per frame
    void Update()
    {
        // enemy plane 1 moves donwards at a set speed
        vspeed = 6;
        rbody = GetComponent<Rigidbody2D>();
        // Velocity is reapplied every frame, which undoes any external push on the next frame.
        rbody.velocity = new Vector3( 0, -vspeed, 0);
    }
}
