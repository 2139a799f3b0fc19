/*
 * Moves BossTwo left at hspeed every frame until its x, less padding, passes the camera's left
 * edge, then switches to BossTwoStrafeRight. One shared instance is created on first access
 * through Instance, so its fields hold the last boss that entered.
 */
using UnityEngine;
using AIStates;


public class BossTwoStrafeLeft : State<BossTwo>
{
    public float hspeed = 2;
    public float padding = 0.9f;
    public Transform bossTrans;
    public GameObject bossTwo;

    //initializing
    private float xmin;
    
    #region stateMachine
    private static BossTwoStrafeLeft _instance;

    private BossTwoStrafeLeft()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossTwoStrafeLeft Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossTwoStrafeLeft();
            }

            return _instance;
        }
    }
    #endregion stateMachine

    public override void EnterState(BossTwo _owner)
    {
        Debug.Log("Entering strafe state");
        bossTwo = _owner.gameObject;
        
        // Viewport (0,0) is the bottom-left corner; only its x is kept, read once on entry.
        Vector3 StrafeLocation = Camera.main.ViewportToWorldPoint(new Vector2(0f , 0f));
        xmin = StrafeLocation.x;
        bossTrans = bossTwo.transform;
    }

    public override void ExitState(BossTwo _owner)
    {
        Debug.Log("Exiting strafe state");
    }

    public override void UpdateState(BossTwo _owner)
    {
        // With xmin -5 and padding 0.9, the turn comes once x drops below -4.1.
        float checkpos = bossTrans.position.x - padding;
        
        Rigidbody2D rbody = bossTwo.GetComponent<Rigidbody2D>();
        // Set every frame because BossTwo zeroes the velocity earlier in the same Update.
        rbody.velocity = new Vector2(-hspeed, 0);

        if (checkpos < xmin)
        {
            _owner.stateMachine.ChangeState(BossTwoStrafeRight.Instance);
        }
    }
}
