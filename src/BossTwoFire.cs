/*
 * Firing window for BossTwo. While this state is current, BossTwo spawns a laser whenever none
 * tagged BossLaser exists. UpdateState counts fireAlarm down from 3 seconds, then returns to the
 * left strafe, and exit restores the flying animation.
 */
using UnityEngine;
using AIStates;

public class BossTwoFire : State<BossTwo>
{
    public float fireAlarm = 3f;
    public GameObject bossTwo;
    private Animator bossAnimator;
    
    private static BossTwoFire _instance;

    private BossTwoFire()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossTwoFire Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossTwoFire();
            }

            return _instance;
        }
    }

    public override void EnterState(BossTwo _owner)
    {
        Debug.Log("Entering Fire State");
        bossTwo = _owner.gameObject;
        // Only cached here; the attack animation was started by the charge state's exit.
        bossAnimator = bossTwo.GetComponent<Animator>();

    }

    public override void ExitState(BossTwo _owner)
    {
        Debug.Log("Exiting Fire State");
        bossAnimator.speed = 1f;
        bossAnimator.Play("boss_two_fly");
    }
    
    public override void UpdateState(BossTwo _owner)
    {
        fireAlarm -= Time.deltaTime;

        if (fireAlarm <= 0)
        {
            _owner.stateMachine.ChangeState(BossTwoStrafeLeft.Instance);
            // Reset after the switch so the next firing window also lasts three seconds.
            fireAlarm = 3f;
        }
    }
}
