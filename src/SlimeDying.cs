/*
 * A death effect that plays dyingSound once, then each frame rises at speed 3 and loses alpha
 * until it destroys itself.
 */
using UnityEngine;

public class SlimeDying : MonoBehaviour
{
    // sounds
    public AudioClip dyingSound;

    public int vspeed;
    private Rigidbody2D rbody;
    
    // Start is called before the first frame update
    private void Start()
    {
        AudioSource.PlayClipAtPoint(dyingSound, transform.position);
    }
    
    void Update()
    {
        // Overwrites any inspector value every frame.
        vspeed = 3;
        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector3( 0, vspeed, 0);
        Fade();
    }

    void Fade()
    {
        Color tempColor = GetComponent<SpriteRenderer>().color;
        // The fade is per frame, not per second: from alpha 1 it drops below 0.01 on the tenth
        // frame.
        tempColor.a = tempColor.a - 0.1f;
        GetComponent<SpriteRenderer>().color = tempColor;

        if (tempColor.a < 0.01f)
        {
            Destroy(gameObject);
        }
    }
}
