using UnityEngine;

/// <summary>
/// Spawned where something dies. It plays its sound and particles once, then fades its own sprite
/// and destroys itself.
/// </summary>
public class ExplosionEffect : MonoBehaviour
{
    public GameObject particleEffect;       // reference to our particle effect
    public AudioClip explosionSound;      // reference to audio

    // Use this for initialization
    void Start()
    {
        // gives the explosion sprite a random rotation
        Quaternion randomRotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
        transform.rotation = randomRotation;

        // this method plays a sound wherever we tell it to
        // in this case the sound will play the name of the sound clip that we tell it to play in the place that the player or anything else dies
        AudioSource.PlayClipAtPoint(explosionSound, transform.position);     // plays the explosion sound near where the explosion is (where the player or object dies)

        Instantiate(particleEffect, transform.position, Quaternion.identity);   // makes particle effect where enemy or player or whatever dies
    }

    // Update is called once per frame
    void Update()
    {
        Fade();
    }

    void Fade()     // fade function
    {
        // gets the SpriteRenderer on the game object (e_explosion) and changes the color of the sprite to equal whatever color it already is
        // color is determined by the RGBA field, A stands for Alpha and is the transparency of the sprite
        Color fadeAlpha = GetComponent<SpriteRenderer>().color;

        // this will fade out the sprite by lowering the alpha constantly by a certain amount and then resetting the color to the new alpha value
        fadeAlpha.a -= 0.08f;
        GetComponent<SpriteRenderer>().color = fadeAlpha;

        // if the alpha is almost zero the e_explosion is basically completely invisible, and thus will be destroyed
        if (fadeAlpha.a < 0.01f)
        {
            Destroy(gameObject);        // removes the explosion object from the game
        }
    }
}
