/*
 * Moves BossOne right at hspeed every frame until its x, plus padding, passes the camera's right
 * edge, then switches to BossStrafeLeftState. One shared instance is created on first access
 * through Instance, so its fields hold the last boss that entered.
 */
using UnityEngine;
using AIStates;


public class BossStrafeRightState : State<BossOne>
{
    public float hspeed = 2;
    public float padding = 0.9f;
    public Transform bossTrans;
    public GameObject bossOne;
    
    // initializing
    private float xmax;
    private float xmin;
    
    #region stateMachine
    private static BossStrafeRightState _instance;

    private BossStrafeRightState()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossStrafeRightState Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossStrafeRightState();
            }

            return _instance;
        }
    }
    #endregion stateMachine

    public override void EnterState(BossOne _owner)
    {
        Debug.Log("Entering strafe state");
        bossOne = _owner.gameObject;

        // Viewport (1,0) is the bottom-right corner; only its x is kept, read once on entry.
        Vector3 StrafeLocation = Camera.main.ViewportToWorldPoint(new Vector2(1f , 0f));
        xmax = StrafeLocation.x;

        bossTrans = bossOne.transform;
    }

    public override void ExitState(BossOne _owner)
    {
        Debug.Log("Exiting strafe state");
    }

    public override void UpdateState(BossOne _owner)
    {
        // With xmax 5 and padding 0.9, the turn comes once x rises above 4.1.
        float checkpos = bossTrans.position.x + padding;

        Rigidbody2D rbody = bossOne.GetComponent<Rigidbody2D>();
        // Set every frame because BossOne zeroes the velocity earlier in the same Update.
        rbody.velocity = new Vector2(hspeed, 0);
        
        if (checkpos > xmax)
        {
            _owner.stateMachine.ChangeState(BossStrafeLeftState.Instance);
        }
    }
}
