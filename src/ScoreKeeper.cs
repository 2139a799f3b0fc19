using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the score and shows it in the Text beside it. The text is refreshed every frame, so points
/// added to score directly show too.
/// </summary>
public class ScoreKeeper : MonoBehaviour
{
    public static int score;

    private Text scoreText;

    // Use this for initialization
    void Start()
    {
        scoreText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + score;
    }

    public void ScorePoints(int points)
    {
        score += points;
    }
}
