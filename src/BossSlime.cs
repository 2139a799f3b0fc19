/*
 * A slime shot that reports its damage through GetDamage and pops on contact with a player
 * Projectile or SuperBubble, leaving bubbleEffect behind.
 */
using UnityEngine;

public class BossSlime : MonoBehaviour
{
    //slime variables
    public int damage = 1;
    public GameObject bubbleEffect;

    public int GetDamage()
    {
        return damage;
    }

    public void Hit()
    {
        // Destroy takes effect after this frame, so transform is still usable for the Instantiate
        // below.
        Destroy(gameObject);
        Instantiate(bubbleEffect, transform.position, Quaternion.identity);
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Projectile projectile = collision.gameObject.GetComponent<Projectile>();
        SuperBubble bubble = collision.gameObject.GetComponent<SuperBubble>();

        if (projectile)
        {
            Hit();
            // A Projectile is used up too; a SuperBubble is not.
            projectile.Hit();
        }

        if (bubble)
        {
            Hit();
        }
    }
    
    void OnDestroy() // for debugging
    {
        Debug.Log("slime destroyed");
    }
}
