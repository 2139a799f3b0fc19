using UnityEngine;

/// <summary>
/// Shakes the camera about its rest position when the player is hit, then puts it back exactly.
/// </summary>
public class CameraControl : MonoBehaviour
{
    private Vector3 restPosition;

    private float shakeAmount;      // how far from rest the camera may jump
    private int shakesLeft;         // jumps still to make
    private float shakeGap;         // seconds between jumps
    private float nextShake;        // when the next jump is due

    // Use this for initialization
    void Start()
    {
        restPosition = transform.position;
    }

    /// <summary>
    /// amount: the largest offset from rest; shakes: how many jumps; speed: how fast the shake runs,
    /// the whole shake taking 1 / speed seconds.
    /// </summary>
    public void Shake(float amount, int shakes, float speed)
    {
        shakeAmount = amount;
        shakesLeft = shakes;
        shakeGap = 1f / speed / shakes;
        nextShake = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time < nextShake)
        {
            return;
        }

        if (shakesLeft > 0)
        {
            shakesLeft--;
            nextShake = Time.time + shakeGap;
            transform.position = new Vector3(restPosition.x + Random.Range(-shakeAmount, shakeAmount),
                restPosition.y + Random.Range(-shakeAmount, shakeAmount), restPosition.z);
        }
        else
        {
            // back at rest once the jumps are done
            transform.position = restPosition;
        }
    }
}
