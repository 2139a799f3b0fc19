using UnityEngine;

/// <summary>
/// Shared component of every enemy and boss. Their scripts hand it their damage, hp and points in
/// Start. It takes the hits of player shots and the super shot, and at hp 0 pays the points, leaves
/// an explosion and removes the object.
/// </summary>
public class InteractWithPlayer : MonoBehaviour
{
    public int enemyDamage;     // what the player loses on contact
    public int hp;
    public int pointValue;      // points given to the player when destroyed

    public GameObject explosion;    // effect left where the enemy dies

    private ScoreKeeper scoreKeeper;

    // Use this for initialization
    void Start()
    {
        scoreKeeper = GameObject.Find("Score").GetComponent<ScoreKeeper>();
    }

    public void GetStats(int damage, int health, int points)
    {
        enemyDamage = damage;
        hp = health;
        pointValue = points;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // a player shot is used up on impact
        Projectile missile = collision.GetComponent<Projectile>();

        if (missile)
        {
            missile.Hit();
            TakeDamage(missile.GetDamage());
        }

        // the super shot goes on through
        SuperBubble bubble = collision.GetComponent<SuperBubble>();

        if (bubble)
        {
            TakeDamage(bubble.GetDamage());
        }
    }

    void TakeDamage(int amount)
    {
        // Destroy waits for the end of the frame, so a second hit in the same frame finds hp at 0
        // already and the points are paid once.
        if (hp <= 0)
        {
            return;
        }

        hp -= amount;

        if (hp <= 0)
        {
            scoreKeeper.ScorePoints(pointValue);
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
