/*
 * Wind-up state for BossThree. Entry plays the charge animation at half speed. Each UpdateState
 * then takes frame time off chargeUpTimer, and when it reaches zero the machine moves to
 * BossThreeAttack.
 */
using UnityEngine;
using AIStates;

public class BossThreeCharge : State<BossThree>
{
    /// <summary>
    /// Lives on the one shared instance, so any boss using this state shares the countdown.
    /// </summary>
    public float chargeUpTimer = 1f;
    public GameObject bossThree;
    
    private Animator bossAnimator;
    
    private static BossThreeCharge _instance;

    private BossThreeCharge()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossThreeCharge Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossThreeCharge();
            }

            return _instance;
        }
    }

    public override void EnterState(BossThree _owner)
    {
        Debug.Log("Entering Charge State");
        bossThree = _owner.gameObject;
        bossAnimator = bossThree.GetComponent<Animator>();
        bossAnimator.speed = 0.5f;
        bossAnimator.Play("boss_three_charge");
    }

    public override void ExitState(BossThree _owner)
    {
        Debug.Log("Exiting Charge State");
    }

    public override void UpdateState(BossThree _owner)
    {
        // At 60 frames per second each call removes about 0.0167, so the default 1 second spans
        // about 60 frames.
        chargeUpTimer -= Time.deltaTime;

        if (chargeUpTimer <= 0)
        {
            _owner.stateMachine.ChangeState(BossThreeAttack.Instance);
            // Resets the timer after leaving, so the next boss three charges for 1 second too.
            chargeUpTimer = 1f;
        }
    }
}
