using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's health in the Text beside it. The player passes on every loss and gain.
/// </summary>
public class HealthPoints : MonoBehaviour
{
    public int health = 4;      // the player's starting hp

    private Text healthText;

    // Use this for initialization
    void Start()
    {
        healthText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        healthText.text = "Health: " + health;
    }

    // takes the damage the player received off the health shown
    public void GetHealthPoints(int damage)
    {
        health -= damage;
    }

    public void AddHealthPoints(int amount)
    {
        health += amount;
    }
}
