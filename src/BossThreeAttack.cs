/*
 * Stomp state for BossThree. Entry plays boss_three_stomp at full speed, and UpdateState only
 * logs, so the boss stays in this state while BossThree fires from it.
 */
using UnityEngine;
using AIStates;

public class BossThreeAttack : State<BossThree>
{
    public GameObject bossThree;

    private Animator bossAnimator;

    private static BossThreeAttack _instance;

    private BossThreeAttack()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossThreeAttack Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossThreeAttack();
            }

            return _instance;
        }
    }

    public override void EnterState(BossThree _owner)
    {
        Debug.Log("Entering Stomp State");
        bossThree = _owner.gameObject;
        bossAnimator = bossThree.GetComponent<Animator>();
        // The charge state left the speed at 0.5; this restores normal playback.
        bossAnimator.speed = 1f;
        bossAnimator.Play("boss_three_stomp");
    }

    public override void ExitState(BossThree _owner)
    {
        Debug.Log("Exiting Stomp State");
    }

    public override void UpdateState(BossThree _owner)
    {
        Debug.Log("In stomp state");
    }
}
