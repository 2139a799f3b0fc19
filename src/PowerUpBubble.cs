using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Falling pickup. On touching the player it scores 10 and removes itself.
/// </summary>
public class PowerUpBubble : MonoBehaviour
{
    public int vspeed;

    public AudioClip getSound;
    private Rigidbody2D rbody;

    private ScoreKeeper scoreKeeper;
    // Use this for initialization
    void Start()
    {
        scoreKeeper = GameObject.Find("Score").GetComponent<ScoreKeeper>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // when player runs into power up
        PlayerController power = collision.GetComponent<PlayerController>();

        if (power)
        {
            scoreKeeper.ScorePoints(10);        // gives player 10 points when receiving the powerup
            Destroy(this.gameObject);

            // Still plays after Destroy, since Destroy takes effect at the end of the frame and
            // PlayClipAtPoint uses its own object.
            AudioSource.PlayClipAtPoint(getSound, transform.position);

        }
    }

        // Update is called once per frame
        void Update()
    {

        // Reset every frame, so any inspector vspeed is overridden and the fall speed is always 4.
        vspeed = 4;     // speed at which it falls

        rbody = GetComponent<Rigidbody2D>();

        rbody.velocity = new Vector3(0, -vspeed, 0);
        

    }
}
