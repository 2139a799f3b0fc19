/*
 * Bounces BossOne between both screen borders within a single state. It reads the two limits on
 * entry. Each frame, motionSet picks the direction, with true meaning rightward, and it flips at a
 * border. Like the other states, it is one shared instance created on first access, so bossOne,
 * bossTrans and motionSet carry over between entries.
 */
using UnityEngine;
using AIStates;


public class BossStrafeState : State<BossOne>
{
    public float hspeed = 2;
    public float padding = 0.9f;
    public Transform bossTrans;
    public GameObject bossOne;
    public int calls;

    // initializing
    private float xmax;
    private float xmin;
    /// <summary>
    /// Starts false, so the first sweep goes left.
    /// </summary>
    private bool motionSet;
    
    #region stateMachine
    private static BossStrafeState _instance;

    private BossStrafeState()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossStrafeState Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossStrafeState();
            }

            return _instance;
        }
    }
    #endregion stateMachine

    public override void EnterState(BossOne _owner)
    {
        Debug.Log("Entering strafe state");
        bossOne = _owner.gameObject;
        
        // Bottom viewport corners give the horizontal limits; their y is ignored.
        Vector3 leftBorder = Camera.main.ViewportToWorldPoint(new Vector2(0f , 0f));
        Vector3 rightBorder = Camera.main.ViewportToWorldPoint(new Vector2(1f , 0f));
        xmax = rightBorder.x;
        xmin = leftBorder.x;
        
        bossTrans = bossOne.transform;
    }

    public override void ExitState(BossOne _owner)
    {
        Debug.Log("Exiting strafe state");
    }

    public override void UpdateState(BossOne _owner)
    {
        Vector3 bossxPos = bossTrans.position;
        // checkpos tests the right edge and checkpos2 the left, each offset by padding.
        float checkpos = bossxPos.x + padding;
        Vector3 bossxPos2 = bossTrans.position;
        float checkpos2 = bossxPos2.x - padding;

        Rigidbody2D rbody = bossOne.GetComponent<Rigidbody2D>();

        // The owner zeroes the velocity earlier in the same Update, so the current direction is
        // reapplied every frame: left until the left border is reached, then right until the right.
        rbody.velocity = new Vector2(motionSet ? hspeed : -hspeed, 0);
        
        // The left test wins: with xmin -5, x -4.2 gives -5.1 and sends the boss right, and if
        // both tests hold at once the else branch is skipped.
        if (checkpos2 < xmin)
        {
            rbody.velocity = new Vector2(hspeed, 0);
            motionSet = true;
        }
        else if (checkpos > xmax)
        {
            rbody.velocity = new Vector2(-hspeed, 0);
            motionSet = false;
        }
    }
}
