using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Falling hp pickup. On touching the player it scores 5 and removes itself, even when the player
/// is at full hp.
/// </summary>
public class PowerUpHP : MonoBehaviour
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
            scoreKeeper.ScorePoints(5);        // gives player 5 points when receiving the powerup
            Destroy(this.gameObject);

            // Plays after Destroy because Destroy is deferred to the end of the frame.
            AudioSource.PlayClipAtPoint(getSound, transform.position);
        }
    }

    // Update is called once per frame
    void Update () {

        // Reset every frame, so any inspector vspeed is ignored and the fall speed is always 4.
        vspeed = 4;     // speed at which it falls

        rbody = GetComponent<Rigidbody2D>();

        rbody.velocity = new Vector3(0, -vspeed, 0);
        

    }
}
