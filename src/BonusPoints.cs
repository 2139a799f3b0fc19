using UnityEngine;

/// <summary>
/// Bonus popup that fades 0.01 alpha per frame and then destroys itself.
/// </summary>
public class BonusPoints : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        FadeOut();
	}

    void FadeOut()     // fade function
    {
        // gets the SpriteRenderer on the game object and changes the color of the sprite to equal whatever color it already is
        // color is determined by the RGBA field, A stands for Alpha and is the transparency of the sprite
        Color fadeAlpha = GetComponent<SpriteRenderer>().color;

        // this will fade out the sprite by lowering the alpha constantly by a certain amount and then resetting the color to the new alpha value
        fadeAlpha.a -= 0.01f;
        GetComponent<SpriteRenderer>().color = fadeAlpha;

        // if the alpha is almost zero the sprite is basically completely invisible, and thus will be destroyed
        if (fadeAlpha.a < 0.01f)
        {
            Destroy(gameObject);        // removes the bonus points object from the game
        }
    }
}
