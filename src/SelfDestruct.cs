using UnityEngine;

/// <summary>
/// Removes its own GameObject once timeLeft seconds of game time have passed since it became
/// active.
/// </summary>
public class SelfDestruct : MonoBehaviour
{
    public float timeLeft;

    // Update is called once per frame
    void Update()
    {
        // Counts down in scaled seconds, so pausing via Time.timeScale also pauses the countdown.
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            Destroy(gameObject);
        }
    }
}
