/*
 * Checks the rules behind the job tests through the same Game helpers: the spawn tables each score
 * picks, boss order and return, charge and click timing, pickup and kill scoring, the super shot
 * bonus, strafe turning, and StateMachine's call order. The scene tests start with Game.New, and
 * several reuse JobTests.Boss and JobTests.SuperShotThroughColumn.
 */
using System.Collections.Generic;
using System.Linq;
using AIStates;
using Play;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(99, "11111111")]
    [InlineData(100, "22222222")]
    [InlineData(300, "11111223")]
    [InlineData(700, "11111111")]
    [InlineData(800, "11112223")]
    [InlineData(1400, "22222222")]
    [InlineData(2500, "11111122")]
    [InlineData(4500, "11111111")]
    [InlineData(8000, "11113333")]
    [InlineData(11500, "33333333")]
    [InlineData(13000, "11333222")]
    public void EnemyTableFollowsTheScore(int score, string table)
    {
        Game.New();
        ScoreKeeper.score = score;
        Game.Run(1);
        SpawnEnemies spawn = Game.Spawner;
        // Each digit stands for one entry of the spawner's Enemies list after a frame at that
        // score: 1 for enemy one, 2 for enemy two, and 3 for anything else. Neighbouring scores
        // such as 99 and 100 show where a table changes.
        string kinds = string.Concat(spawn.Enemies.Select(enemy =>
            enemy == spawn.enemy_one ? "1" : enemy == spawn.enemy_two ? "2" : "3"));
        Assert.Equal(table, kinds);
    }

    [Theory]
    [InlineData(399, "hhhhhhhh")]
    [InlineData(400, "hhhhhbbh")]
    [InlineData(800, "hhhhhhbh")]
    public void PickupTableFollowsTheScore(int score, string table)
    {
        Game.New();
        ScoreKeeper.score = score;
        Game.Run(1);
        PowerUpSpawn spawn = Game.PickupSpawner;
        // The same check for the pickup table, with h for the HP pickup and b for anything else;
        // 399 and 400 mark where bubbles join the table.
        Assert.Equal(table, string.Concat(spawn.powerUps.Select(pickup => pickup == spawn.hp_powerup ? "h" : "b")));
    }

    [Fact]
    public void BossesComeInOrderOneAtATime()
    {
        Game.New();
        // At 4500 Boss One comes, not Boss Two. Once it is destroyed no boss comes back while the
        // score stays at 4500, and 8000 then brings Boss Three.
        ScoreKeeper.score = 4500;
        Game.Run(2);
        GameObject boss = Assert.Single(GameObject.FindGameObjectsWithTag("Boss"));
        Assert.Equal("Boss One(Clone)", boss.name);

        Object.Destroy(boss);
        Game.Run(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Boss"));

        ScoreKeeper.score = 8000;
        Game.Run(1);
        Assert.Equal("Boss Three(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Boss")).name);
    }

    [Fact]
    public void ReturningBossThreeChargesForASecondAgain()
    {
        Game.New();
        GameObject first = JobTests.Boss(8000, "Boss Three(Clone)");
        // After 330 frames the first Boss Three is attacking. Destroying it and calling
        // Boss(13000) beats the 10500 and 11500 bosses, and then Boss Three comes back and must
        // charge for 59 to 61 frames again.
        Game.Run(330);
        Assert.Equal(BossThreeAttack.Instance, first.GetComponent<BossThree>().stateMachine.currentState);
        Object.Destroy(first);
        Game.Run(1);

        GameObject second = JobTests.Boss(13000, "Boss Three(Clone)");
        Game.RunWhile(() => second.GetComponent<BossThree>().stateMachine?.currentState != BossThreeCharge.Instance, 400);
        Assert.InRange(Game.RunWhile(() => second.GetComponent<BossThree>().stateMachine.currentState == BossThreeCharge.Instance, 100), 59, 61);
    }

    [Fact]
    public void ChargeReleasedEarlyFiresNothingAndALoneClickExpires()
    {
        Game.New();
        // A 40-frame hold has a bubble (from the 29th frame) but not the charge of 60 that Job04
        // reaches. Letting go removes the bubble, fires no super shot and leaves charge at 0.
        Game.DoubleClickAndHold(40);
        GameObject bubble = Assert.Single(Game.All("Charge Bubble(Clone)"));
        Game.Run(1);
        Assert.False(bubble);
        Assert.Empty(Game.All("Super Shot(Clone)"));
        Assert.Equal(0, Game.Ship.charge);

        // Thirty frames up clear the earlier press. Then a click, 19 frames up instead of the 2 in
        // DoubleClickAndHold, and a 40-frame hold must start no charge.
        Game.Run(30);
        Game.Run(1, 600, true);
        Game.Run(19);
        Game.Run(40, 600, true);
        Assert.Empty(Game.All("Charge Bubble(Clone)"));
        Assert.Equal(0, Game.Ship.charge);
    }

    [Fact]
    public void HpPickupAtFullHealthOnlyScores()
    {
        Game.New();
        Game.Run(1);
        // At full health the pickup is still used up and scores 5, but hp stays 4.
        GameObject pickup = Game.Put(Game.PickupSpawner.hp_powerup, 3, -4);
        Game.Run(1);
        Assert.False(pickup);
        Assert.Equal(5, ScoreKeeper.score);
        Assert.Equal(4, Game.Ship.hp);
        Assert.Equal("Health: 4", Game.Text("HealthUI"));
    }

    [Fact]
    public void EnemyKilledByAVolleyPaysOnce()
    {
        Game.New();
        Game.Run(1);
        // The bubble pickup scores 10 and adds side shots. The enemy placed just above the ship at
        // frame 29 meets the volley fired near frame 31, whose shots may touch it together, yet it
        // pays 5 only once and leaves one explosion.
        Game.Put(Game.PickupSpawner.bubble_powerup, 3, -4);
        Game.Run(27);
        GameObject enemy = Game.Put(Game.Spawner.enemy_one, 3, -3);
        Game.Run(6);
        Assert.False(enemy);
        Assert.Equal(10 + 5, ScoreKeeper.score);
        Assert.Single(Game.All("Explosion(Clone)"));
    }

    [Theory]
    [InlineData(3, 50, "+50(Clone)")]
    [InlineData(2, 0, null)]
    public void SuperShotBonusAndTheBossThatEndsIt(int enemies, int bonus, string popup)
    {
        Game.New();
        Game.Run(1);
        // The 45 frames cover Job05's 15 and 30. Three enemies pay 15 plus a bonus of 50 with a
        // +50 popup, while two pay 10 with neither. Either way the boss above ends the shot and
        // drops from 130 hp to 124.
        GameObject superShot = JobTests.SuperShotThroughColumn(enemies).Item2;
        Game.Run(45);
        Assert.False(superShot);
        Assert.Equal(enemies * 5 + bonus, ScoreKeeper.score);
        Assert.Equal(124, GameObject.FindWithTag("Boss").GetComponent<InteractWithPlayer>().hp);
        Assert.Equal(popup, Game.All("+50(Clone)").Concat(Game.All("+100(Clone)")).SingleOrDefault()?.name);
    }

    [Fact]
    public void BossOneTurnsAtThePaddedBorders()
    {
        Game.New();
        ScoreKeeper.score = 1500;
        Game.Run(1);
        GameObject boss = Assert.Single(Game.All("Boss One(Clone)"));
        List<float> turns = new List<float>();
        // before is null on the first frame, so only later state changes count, and the loop stops
        // at two turns or 1200 frames. Boss One turns near x 2.1 on the right first, then near
        // -2.1 on the left.
        State<BossOne> before = null;
        for (int frame = 0; frame < 1200 && turns.Count < 2; frame++)
        {
            Game.Run(1);
            State<BossOne> now = boss.GetComponent<BossOne>().stateMachine.currentState;
            if (before != null && now != before)
            {
                turns.Add(Game.At(boss).x);
            }

            before = now;
        }

        Assert.InRange(turns[0], 2.1f, 2.15f);
        Assert.InRange(turns[1], -2.15f, -2.1f);
    }

    // BossStrafeState, which no boss takes today, run as BossOne.Update runs a strafe state: the
    // velocity zeroed first, then the state; the boss is held outside the scene, so the loop moves it
    [Fact]
    public void SingleStrafeStateKeepsTurningAtThePaddedBorders()
    {
        Game.New();
        GameObject boss = Game.Spawner.boss_one;
        BossOne owner = boss.GetComponent<BossOne>();
        Rigidbody2D body = boss.GetComponent<Rigidbody2D>();
        BossStrafeState.Instance.EnterState(owner);
        List<float> turns = new List<float>();
        for (int frame = 0; frame < 400; frame++)
        {
            // before holds the previous frame's velocity, read before it is zeroed, so any change
            // in x counts as a turn. Frame 0 is skipped because its before value comes from
            // EnterState.
            float before = body.velocity.x;
            body.velocity = new Vector2(0, 0);
            BossStrafeState.Instance.UpdateState(owner);
            if (frame > 0 && body.velocity.x != before)
            {
                turns.Add(Game.At(boss).x);
            }

            Vector3 at = Game.At(boss);
            boss.transform.position = new Vector3(at.x + body.velocity.x * Scene.FrameTime, at.y, at.z);
        }

        // The lone state turns three times in 400 frames: first near -2.1, then near 2.1, then
        // near -2.1 again.
        Assert.Equal(3, turns.Count);
        Assert.InRange(turns[0], -2.15f, -2.1f);
        Assert.InRange(turns[1], 2.1f, 2.15f);
        Assert.InRange(turns[2], -2.15f, -2.1f);
    }

    // records what the machine asks of it
    class Recorder : State<List<string>>
    {
        readonly string name;

        public Recorder(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Each call appends the state's name and the event to the owner list, which the test reads
        /// as a log.
        /// </summary>
        public override void EnterState(List<string> _owner) => _owner.Add(name + " enter");

        public override void ExitState(List<string> _owner) => _owner.Add(name + " exit");

        public override void UpdateState(List<string> _owner) => _owner.Add(name + " update");
    }

    [Fact]
    public void StateMachineExitsTheOldStateBeforeEnteringTheNew()
    {
        List<string> log = new List<string>();
        StateMachine<List<string>> machine = new StateMachine<List<string>>(log);
        // Update before any state is set must log nothing. Changing from a to b logs a's exit
        // before b's enter, and there is no b update because Update is not called again.
        machine.Update();
        machine.ChangeState(new Recorder("a"));
        machine.Update();
        machine.ChangeState(new Recorder("b"));
        Assert.Equal(new[] { "a enter", "a update", "a exit", "b enter" }, log);
    }
}
