/*
 * Counts laserTimer down by frame time and destroys the laser once it reaches zero, while
 * GetDamage reports its damage.
 */
using UnityEngine;

public class BossLaser : MonoBehaviour
{
    public int damage = 1;
    public float laserTimer = 3;

    // Update is called once per frame
    void Update()
    {
        laserTimer -= Time.deltaTime;
        Debug.Log(laserTimer);
        if (laserTimer <= 0)
        {
            Destroy(gameObject);
        }
    }
    
    public int GetDamage()
    {
        return damage;
    }
}
