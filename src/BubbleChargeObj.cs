/*
 * Plays this object's animation at a fixed speed set in Start, and destroys the object when a
 * collider carrying a SuperBubble leaves its trigger.
 */
using UnityEngine;

public class BubbleChargeObj : MonoBehaviour
{

    public float animationSpeed;

    Animator obj_Animator;


    // Use this for initialization
    void Start()
    {
        obj_Animator = gameObject.GetComponent<Animator>();

        // Start overwrites any inspector value, so the animator always runs at 0.7.
        animationSpeed = 0.7f;

        // Set the speed value.
        obj_Animator.speed = animationSpeed;        
        
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        SuperBubble Away = collision.gameObject.GetComponent<SuperBubble>();

        if (Away )
        {
            Destroy(this.gameObject);
        }
    }   
}
