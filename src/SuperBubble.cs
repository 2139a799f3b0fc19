using UnityEngine;

/// <summary>
/// Charged shot that counts the enemies it touches and pays a bonus when it is destroyed.
/// </summary>
public class SuperBubble : MonoBehaviour
{

    public GameObject bonusPointsFifty;
    public GameObject bonusPointsHundred;


    public AudioClip bonusSound;

    public int damage = 6;

    public int enemiesKilled;		// number of enemies the object has killed


    public int GetDamage()
    {
        return damage;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The bonus is paid from OnDestroy, so it applies however the object is removed.
    /// </summary>
    void OnDestroy()
    {
        ScoreBonuesPoints(enemiesKilled);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        // Counts every trigger entry tagged Enemy, whether or not that enemy dies.
        if (collision.gameObject.tag == "Enemy")
        {
            // if tag is enemy increase enemies that the bubble has already killed
            enemiesKilled++;
        }


        if (collision.gameObject.tag == "Boss")     // if object hits a boss, it dies
        {
            Destroy(this.gameObject);
        }
    }


    void ScoreBonuesPoints(int killChain)
    {

        // Four or more touches give 100, exactly three give 50, and fewer give nothing. Adds to
        // the static score directly.
        if (killChain >= 4)
        {
            ScoreKeeper.score += 100;


            // The popup sits at y 0, with x taken from the bubble.
            Instantiate(bonusPointsHundred, new Vector2(transform.position.x, 0), Quaternion.identity);     // spawns "+100 points" based on object pos and (enemy y and z doesn't do anything)                                                                           

            AudioSource.PlayClipAtPoint(bonusSound, transform.position);

            enemiesKilled = 0;

            Debug.Log("Plus 100 points!");
        }

        else if (killChain == 3)
        {
            ScoreKeeper.score += 50;


            Instantiate(bonusPointsFifty, new Vector2(transform.position.x, 0), Quaternion.identity);

            AudioSource.PlayClipAtPoint(bonusSound, transform.position);

            enemiesKilled = 0;

            Debug.Log("Plus 50 points!");
        }

    }


}
