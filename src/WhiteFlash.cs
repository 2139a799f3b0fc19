/*
 * Fades its sprite by 0.15 alpha per frame and destroys the object below 0.01, seven frames from
 * full alpha.
 */
using UnityEngine;

public class WhiteFlash : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Fade();
    }

    void Fade()
    {
        Color tempColor = GetComponent<SpriteRenderer>().color;
        tempColor.a = tempColor.a - 0.15f;
        GetComponent<SpriteRenderer>().color = tempColor;

        if (tempColor.a < 0.01f)
        {
            Destroy(gameObject);
        }
    }
}
