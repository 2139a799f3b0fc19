using UnityEngine;

/// <summary>
/// A shot that reports its damage to whatever it touches and is removed when it hits.
/// </summary>
public class Projectile : MonoBehaviour
{
    public int damage;      // set on the prefab

    public int GetDamage()
    {
        return damage;
    }

    // the shot is used up
    public void Hit()
    {
        Destroy(gameObject);
    }
}
