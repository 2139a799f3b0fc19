/*
 * Wind-up state for BossTwo. It holds the boss still and counts chargeUpTimer down for one second,
 * then moves to BossTwoFire. Entry plays boss_two_charge at half speed, and exit starts
 * boss_two_attack, so the attack animation is already running when firing begins.
 */
using UnityEngine;
using AIStates;

public class BossTwoCharge : State<BossTwo>
{
    public float chargeUpTimer = 1f;
    public GameObject bossTwo;
    
    private Animator bossAnimator;
    private Rigidbody2D bossRbody;
    
    private static BossTwoCharge _instance;

    private BossTwoCharge()
    {
        if (_instance != null)
        {
            return;
        }

        _instance = this;
    }

    public static BossTwoCharge Instance
    {
        get
        {
            if (_instance == null)
            {
                new BossTwoCharge();
            }

            return _instance;
        }
    }

    public override void EnterState(BossTwo _owner)
    {
        Debug.Log("Entering Charge State");
        bossTwo = _owner.gameObject;
        bossAnimator = bossTwo.GetComponent<Animator>();
        bossAnimator.speed = 0.5f;
        bossAnimator.Play("boss_two_charge");
    }

    public override void ExitState(BossTwo _owner)
    {
        bossAnimator.speed = 0.5f;
        bossAnimator.Play("boss_two_attack");
    }

    public override void UpdateState(BossTwo _owner)
    {
        bossRbody = bossTwo.GetComponent<Rigidbody2D>();
        // Clears any horizontal speed left by the strafe states so the boss stays put while
        // charging.
        bossRbody.velocity = new Vector2(0, 0);
        chargeUpTimer -= Time.deltaTime;

        if (chargeUpTimer <= 0)
        {
            _owner.stateMachine.ChangeState(BossTwoFire.Instance);
            // Reset after ChangeState so the next charge also lasts one second; the instance is
            // shared, so nothing else restores the value.
            chargeUpTimer = 1f;
        }
    }
    
}
