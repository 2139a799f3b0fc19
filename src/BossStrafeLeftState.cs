/*
 * Moves BossOne left at hspeed every frame until its x, less padding, passes the camera's left
 * edge, then switches to BossStrafeRightState. One shared instance is created on first access
 * through Instance, so its fields hold the last boss that entered.
 */
using UnityEngine;
using AIStates;


public class BossStrafeLeftState : State<BossOne>
{
    public float hspeed = 2;
    public float padding = 0.9f;
    public Transform bossTrans;
    public GameObject bossOne;

    //initializing
    private float xmin;
    
    #region stateMachine
    private static BossStrafeLeftState _instance;

    private BossStrafeLeftState()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossStrafeLeftState Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossStrafeLeftState();
            }

            return _instance;
        }
    }
    #endregion stateMachine

    public override void EnterState(BossOne _owner)
    {
        Debug.Log("Entering strafe state");
        bossOne = _owner.gameObject;
        
        // Viewport (0,0) is the bottom-left corner; only its x is kept, read once on entry.
        Vector3 StrafeLocation = Camera.main.ViewportToWorldPoint(new Vector2(0f , 0f));
        xmin = StrafeLocation.x;

        bossTrans = bossOne.transform;
    }

    public override void ExitState(BossOne _owner)
    {
        Debug.Log("Exiting strafe state");
    }

    public override void UpdateState(BossOne _owner)
    {
        // padding keeps the boss edge on screen: with xmin -5 and padding 0.9 the turn comes once
        // x drops below -4.1.
        float checkpos = bossTrans.position.x - padding;
        
        Rigidbody2D rbody = bossOne.GetComponent<Rigidbody2D>();
        // Set every frame because BossOne zeroes the velocity earlier in the same Update.
        rbody.velocity = new Vector2(-hspeed, 0);

        if (checkpos < xmin)
        {
            _owner.stateMachine.ChangeState(BossStrafeRightState.Instance);
        }
    }
}
