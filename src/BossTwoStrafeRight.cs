/*
 * Moves BossTwo right at hspeed every frame until its x, plus padding, passes the camera's right
 * edge, then switches to BossTwoStrafeLeft. One shared instance is created on first access through
 * Instance, so its fields hold the last boss that entered.
 */
using UnityEngine;
using AIStates;

public class BossTwoStrafeRight : State<BossTwo>
{
    public float hspeed = 2;
    public float padding = 0.9f;
    public Transform bossTrans;
    public GameObject bossTwo;
    
    // initializing
    private float xmax;
    
    #region stateMachine
    private static BossTwoStrafeRight _instance;

    private BossTwoStrafeRight()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossTwoStrafeRight Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossTwoStrafeRight();
            }

            return _instance;
        }
    }
    #endregion stateMachine

    public override void EnterState(BossTwo _owner)
    {
        Debug.Log("Entering strafe state");
        bossTwo = _owner.gameObject;

        // Viewport (1,0) is the bottom-right corner; only its x is kept, read once on entry.
        Vector3 StrafeLocation = Camera.main.ViewportToWorldPoint(new Vector2(1f , 0f));
        xmax = StrafeLocation.x;

        bossTrans = bossTwo.transform;
    }

    public override void ExitState(BossTwo _owner)
    {
        Debug.Log("Exiting strafe state");
    }

    public override void UpdateState(BossTwo _owner)
    {
        // With xmax 5 and padding 0.9, the turn comes once x rises above 4.1.
        float checkpos = bossTrans.position.x + padding;

        Rigidbody2D rbody = bossTwo.GetComponent<Rigidbody2D>();
        // Set every frame because BossTwo zeroes the velocity earlier in the same Update.
        rbody.velocity = new Vector2(hspeed, 0);
        
        if (checkpos > xmax)
        {
            _owner.stateMachine.ChangeState(BossTwoStrafeLeft.Instance);
        }
    }
}
