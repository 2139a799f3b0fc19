/*
 * Each test starts a fresh scene with Game.New, which seeds the random generator and builds the
 * scene. It then drives whole frames through SceneManager.RunFrame and checks only what shows from
 * outside: objects in play by clone name or tag, velocities, positions, UI text and
 * ScoreKeeper.score. Every frame runs Start, movement, triggers, Update and then the Destroy
 * requests, so an object destroyed during a frame is already gone when that Game.Run returns.
 * SuperShotThroughColumn and Boss are shared setups that RuleTests also calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AIStates;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/JOBS.md, through the scene that Play builds.
/// </summary>
public class JobTests
{
    [Fact]
    public void Job01_StartRunsTheGameFromMouseLinesOnStdin()
    {
        // The console writers are saved and put back after Main because Debug.Log and
        // SceneManager's message errors write to Console, which every later test shares.
        TextWriter output = Console.Out;
        TextWriter error = Console.Error;
        StringWriter screen = new StringWriter();
        StringWriter errors = new StringWriter();
        Console.SetOut(screen);
        Console.SetError(errors);
        // Three stdin lines, one of them malformed. The asserts read the middle field as the mouse
        // x: 300 puts the ship at x 0 and 600 at x 3, as the pixel mapping in Job02 gives. The
        // malformed line must produce no status line and must be echoed on stderr.
        Console.SetIn(new StringReader("60 300 0\nnot a line\n30 600 0\n"));
        // Seeded as Game.New seeds, so the random choices Main makes come out the same on every
        // run.
        UnityEngine.Random.InitState(1);
        Play.Program.Main();
        Console.SetOut(output);
        Console.SetError(error);

        // Only status lines hold " | Score: ", so other console text such as Debug.Log output is
        // filtered away.
        string[] lines = screen.ToString().Split('\n').Where(line => line.Contains(" | Score: ")).ToArray();
        Assert.Equal(2, lines.Length);
        Assert.StartsWith("1.00s | Score: 0 | Health: 4 | ship x 0.00 | ", lines[0]);
        Assert.Contains(" | ship x 3.00 | ", lines[1]);
        Assert.Contains("Shot ", lines[1]);
        Assert.Contains("not a line", errors.ToString());
    }

    [Fact]
    public void Job02_ShipFollowsTheMouseWithinTheScreen()
    {
        Game.New();
        // Pixel 450 is 150 past the middle, half of the 300 pixels to the right edge, so the ship
        // sits at x 1.5. Pixel 900 lies past the edge and is clamped to x 3, while y stays at -4.
        Game.Run(1, 450);
        Assert.Equal(1.5f, Game.At(Game.Ship.gameObject).x, 3);
        Game.Run(1, 900);
        Assert.Equal(3f, Game.At(Game.Ship.gameObject).x);
        Assert.Equal(-4f, Game.At(Game.Ship.gameObject).y);
    }

    [Fact]
    public void Job03_AutoFireEveryHalfSecond()
    {
        Game.New();
        // The first frame already fires: one shot moving up at 8, starting 0.5 above the ship's y
        // of -4.
        Game.Run(1);
        GameObject shot = Assert.Single(Game.All("Shot(Clone)"));
        Assert.Equal(new Vector2(0, 8), Game.Velocity(shot));
        Assert.Equal(-3.5f, Game.At(shot).y);

        // After 30 frames there is still one shot and after 32 there are two, so the second shot
        // comes on frame 31 or 32. Health stays 4, so the ship's own shots do not hurt it.
        Game.Run(29);
        Assert.Single(Game.All("Shot(Clone)"));
        Game.Run(2);
        Assert.Equal(2, Game.All("Shot(Clone)").Length);
        Assert.Equal("Health: 4", Game.Text("HealthUI"));
    }

    [Fact]
    public void Job04_DoubleClickAndHoldChargesTheSuperShot()
    {
        Game.New();
        // A press, two frames up, then a second press: 28 held frames make no bubble, but the 29th
        // does.
        Game.DoubleClickAndHold(28);
        Assert.Empty(Game.All("Charge Bubble(Clone)"));
        Game.Run(1, 600, true);
        GameObject bubble = Assert.Single(Game.All("Charge Bubble(Clone)"));

        // Held 35 more frames at pixel 300, the bubble follows the ship to x 0 and charge reaches
        // 60. No super shot exists until the button is let go.
        Game.Run(35, 300, true);
        Assert.Equal(0f, Game.At(bubble).x, 3);
        Assert.Equal(60, Game.Ship.charge);
        Assert.All(Game.All("Shot(Clone)"), shot => Assert.True(Game.At(shot).y > 0));
        Assert.Empty(Game.All("Super Shot(Clone)"));

        // Letting go fires one super shot at 10 upward, and the bubble is gone one frame later.
        Game.Run(1, 300);
        GameObject superShot = Assert.Single(Game.All("Super Shot(Clone)"));
        Assert.Equal(new Vector2(0, 10), Game.Velocity(superShot));
        Game.Run(1, 300);
        Assert.False(bubble);
    }

    [Fact]
    public void Job05_SuperShotPaysAHundredForFourEnemiesTouched()
    {
        Game.New();
        Game.Run(1);
        (GameObject[] enemies, GameObject superShot) = SuperShotThroughColumn(4);
        // After 15 frames all four enemies are gone but the super shot still flies. Thirty frames
        // later it is gone too, ended by the boss above the column (RuleTests sees the boss lose
        // hp).
        Game.Run(15);
        Assert.True(superShot);
        Assert.All(enemies, enemy => Assert.False(enemy));

        Game.Run(30);
        Assert.False(superShot);
        // Each enemy pays 5 (see Job06), and touching four adds a bonus of 100: 4 × 5 + 100 = 120.
        // One +100 popup shows at y 0 and is gone within 100 frames.
        Assert.Equal(4 * 5 + 100, ScoreKeeper.score);
        GameObject popup = Assert.Single(Game.All("+100(Clone)"));
        Assert.Equal(0f, Game.At(popup).y);
        Game.Run(100);
        Assert.False(popup);
    }

    // n enemies in a column at x -2 with boss one above them, and a super shot fired up through them
    internal static (GameObject[], GameObject) SuperShotThroughColumn(int n)
    {
        // The enemies sit at y -1.5, -0.5, 0.5 and 1.5 on x -2, away from the ship at x 3, whose
        // shots fly straight up. The boss at 3.5 stands just above the last enemy.
        GameObject[] enemies = Enumerable.Range(0, n).Select(i => Game.Put(Game.Spawner.enemy_one, -2, -1.5f + i)).ToArray();
        Game.Put(Game.Spawner.boss_one, -2, 3.5f);
        GameObject superShot = Game.Put(Game.Ship.superShot, -2, -3);
        // Set by hand to the (0, 10) that a released charge gives in Job04.
        superShot.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 10);
        return (enemies, superShot);
    }

    [Fact]
    public void Job06_ShotsKillAnEnemyForItsPointsAndLeaveAnExplosion()
    {
        Game.New();
        Game.Run(1);
        // The enemy waits in the path of the ship's shots at x 3. By frame 30 one shot has hit it,
        // leaving hp 1 and no shot in play; by frame 50 a later shot has killed it.
        GameObject enemy = Game.Put(Game.Spawner.enemy_one, 3, 2);
        Game.Run(29);
        Assert.Equal(1, enemy.GetComponent<InteractWithPlayer>().hp);
        Assert.Empty(Game.All("Shot(Clone)"));

        Game.Run(20);
        Assert.False(enemy);
        Assert.Equal("Score: 5", Game.Text("Score"));
        // The explosion is turned and faded, and it and its one particle are gone 61 frames later.
        GameObject explosion = Assert.Single(Game.All("Explosion(Clone)"));
        Assert.NotEqual(0f, explosion.transform.rotation.z);
        Assert.True(explosion.GetComponent<SpriteRenderer>().color.a < 1);
        GameObject particle = Assert.Single(Game.All("Particle(Clone)"));
        Game.Run(61);
        Assert.False(explosion);
        Assert.False(particle);
    }

    [Fact]
    public void Job07_OneEnemyPerGapFromTheScoresTable()
    {
        Game.New();
        // Score 300 picks a table holding all three kinds (11111223 in RuleTests).
        ScoreKeeper.score = 300;
        List<float> spawnTimes = new List<float>();
        HashSet<string> kinds = new HashSet<string>();
        HashSet<GameObject> seen = new HashSet<GameObject>();
        for (int frame = 0; frame < 600; frame++)
        {
            Game.Run(1);
            // HashSet.Add returns true only the first time, so each enemy is checked, and its time
            // recorded, on the frame it first appears.
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Where(seen.Add))
            {
                Assert.Equal(6f, Game.At(enemy).y);
                Assert.InRange(Game.At(enemy).x, -2.6f, 2.6f);
                spawnTimes.Add(Time.time);
                kinds.Add(enemy.name);
            }
        }

        Assert.Equal(new[] { "Enemy One(Clone)", "Enemy Three(Clone)", "Enemy Two(Clone)" }, kinds.OrderBy(kind => kind));
        // Zip pairs each spawn time with the next one, and every gap must be at least 0.25.
        Assert.All(spawnTimes.Zip(spawnTimes.Skip(1)), gap => Assert.True(gap.Second - gap.First >= 0.25f));

        // 1500 is Boss One's threshold, after which the number of enemies falls. 2500 is the score
        // that beating Boss One leaves in Job14. There seen.Add, used as the predicate, matches
        // only an enemy not seen before, so a new one must have come.
        ScoreKeeper.score = 1500;
        Game.Run(1);
        int before = GameObject.FindGameObjectsWithTag("Enemy").Length;
        Game.Run(120);
        Assert.True(GameObject.FindGameObjectsWithTag("Enemy").Length < before);
        ScoreKeeper.score = 2500;
        Game.Run(120);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Enemy"), seen.Add);
    }

    [Fact]
    public void Job08_EnemiesFallDriftAndSteer()
    {
        Game.New();
        Game.Run(1);
        // The three kinds start apart at x -2, -2.5 and 0, away from the ship's fire at x 3. One
        // frame later enemy one falls at 6, enemy three moves at (2, -6), and enemy two falls at 3
        // with a sideways drift of 2.
        GameObject one = Game.Put(Game.Spawner.enemy_one, -2, 3);
        GameObject two = Game.Put(Game.Spawner.enemy_two, -2.5f, 3);
        GameObject three = Game.Put(Game.Spawner.enemy_three, 0, 3);
        Game.Run(1);
        Assert.Equal(new Vector2(0, -6), Game.Velocity(one));
        Assert.Equal(new Vector2(2, -6), Game.Velocity(three));
        Assert.Equal(2f, Math.Abs(Game.Velocity(two).x));
        Assert.Equal(-3f, Game.Velocity(two).y);

        // Over 160 frames enemy two's drift must change at least once and it must stay within x
        // ±2.7. Its hp stays 6, and three enemy shots falling at 5 are in play afterwards.
        float firstSide = Game.Velocity(two).x;
        bool turned = false;
        for (int frame = 0; frame < 160; frame++)
        {
            Game.Run(1);
            turned |= Game.Velocity(two).x != firstSide;
            Assert.InRange(Game.At(two).x, -2.7f, 2.7f);
        }

        Assert.True(turned);
        Assert.Equal(6, two.GetComponent<InteractWithPlayer>().hp);
        GameObject[] shots = Game.All("Enemy Shot(Clone)");
        Assert.Equal(3, shots.Length);
        Assert.All(shots, shot => Assert.Equal(new Vector2(0, -5), Game.Velocity(shot)));
    }

    [Fact]
    public void Job09_PlayerIsHurtByEnemiesShotsAndLasers()
    {
        Game.New();
        Game.Run(1);
        // An enemy dropped onto the ship at (3, -4) costs one health, moves the camera off (0, 0,
        // -10) and shows a flash at the origin. Forty frames put both back.
        Game.Put(Game.Spawner.enemy_one, 3, -3.5f);
        Game.Run(1);
        Assert.Equal("Health: 3", Game.Text("HealthUI"));
        Assert.NotEqual(new Vector3(0, 0, -10), Game.At(Camera.main.gameObject));
        GameObject flash = Assert.Single(Game.All("White Flash(Clone)"));
        Assert.Equal(new Vector3(0, 0, 0), Game.At(flash));
        Game.Run(40);
        Assert.Equal(new Vector3(0, 0, -10), Game.At(Camera.main.gameObject));
        Assert.False(flash);

        // Enemy Two's projectile costs the second health and is destroyed by the hit.
        GameObject enemyShot = Game.Put(Game.Spawner.enemy_two.GetComponent<EnemyTwo>().projectile, 3, -4);
        Game.Run(1);
        Assert.Equal("Health: 2", Game.Text("HealthUI"));
        Assert.False(enemyShot);
        Game.Run(10);

        // Boss Two's laser costs the third health, and this time no flash is left in play.
        Game.Put(Game.Spawner.boss_two.GetComponent<BossTwo>().bossLaser, 3, -2);
        Game.Run(1);
        Assert.Equal("Health: 1", Game.Text("HealthUI"));
        Assert.Empty(Game.All("White Flash(Clone)"));

        // The fourth hit removes the Player object. The health text reads 0 after 60 more frames,
        // when 115 frames have run since Game.New.
        Game.Put(Game.Spawner.enemy_one, 3, -3.5f);
        Game.Run(1);
        Assert.Null(GameObject.Find("Player"));
        Game.Run(60);
        Assert.Equal("Health: 0", Game.Text("HealthUI"));
        Assert.True(Time.time > 1.9f);
    }

    [Fact]
    public void Job10_PickupsFallAndHealOrAddSideShots()
    {
        Game.New();
        Game.Run(1);
        // After one frame a first HP pickup is in play, falling at 4. None is left after 300
        // frames, and another is there by frame 303, so the next one comes between frames 301 and
        // 303.
        GameObject first = Assert.Single(Game.All("HP PowerUp(Clone)"));
        Game.Run(1);
        Assert.Equal(new Vector2(0, -4), Game.Velocity(first));
        Game.Run(298);
        Assert.Empty(Game.All("HP PowerUp(Clone)"));
        Game.Run(3);
        Assert.Single(Game.All("HP PowerUp(Clone)"));

        // A hit first brings health down to 3, so the HP pickup at the ship can raise it back to
        // 4. Taking the pickup also scores 5.
        Game.Put(Game.Spawner.enemy_two.GetComponent<EnemyTwo>().projectile, 3, -4);
        Game.Run(1);
        PowerUpSpawn spawn = Game.PickupSpawner;
        Game.Put(spawn.hp_powerup, 3, -4);
        Game.Run(1);
        Assert.Equal("Health: 4", Game.Text("HealthUI"));
        Assert.Equal(5, ScoreKeeper.score);

        // The bubble pickup scores 10 more and sets powerUpTimer to 14, which drops to 13 after 30
        // frames. The shots fired in those frames, found by Since against the snapshot, are one
        // straight shot and two angled by 1 to either side.
        Game.Put(spawn.bubble_powerup, 3, -4);
        Game.Run(1);
        Assert.Equal(15, ScoreKeeper.score);
        Assert.Equal(14, Game.Ship.powerUpTimer);
        GameObject[] shots = Game.All("Shot(Clone)");
        Game.Run(30);
        Assert.Equal(13, Game.Ship.powerUpTimer);
        Vector2[] volley = Game.Since(shots, "Shot(Clone)").Select(Game.Velocity).ToArray();
        Assert.Equal(new[] { new Vector2(0, 8), new Vector2(1, 8), new Vector2(-1, 8) }, volley);
    }

    [Fact]
    public void Job11_BossOneStrafesAndFiresSlimesThatHurtAndBurst()
    {
        Game.New();
        Game.Run(1);
        GameObject slime = Game.Spawner.boss_one.GetComponent<BossOne>().projectile;
        // A slime dropped on the ship bursts and costs one health.
        GameObject onShip = Game.Put(slime, 3, -4);
        Game.Run(1);
        Assert.False(onShip);
        Assert.Equal("Health: 3", Game.Text("HealthUI"));

        // A ship shot and a slime placed together at x 0, away from the ship at x 3, destroy each
        // other. They leave one dying slime rising at 3, which is gone after 10 frames.
        GameObject shot = Game.Put(Game.Ship.shot, 0, -2);
        GameObject burst = Game.Put(slime, 0, -2);
        Game.Run(2);
        Assert.False(burst);
        Assert.False(shot);
        GameObject dying = Assert.Single(Game.All("Slime Dying(Clone)"));
        Assert.Equal(new Vector2(0, 3), Game.Velocity(dying));
        Game.Run(10);
        Assert.False(dying);

        // At 1500 Boss One appears near y 7 and settles at y 2.5 within 600 frames. It then
        // strafes at 2 in one of its two strafe states, and three new slimes appear within 30
        // frames.
        ScoreKeeper.score = 1500;
        Game.Run(1);
        GameObject boss = Assert.Single(Game.All("Boss One(Clone)"));
        Assert.InRange(Game.At(boss).y, 6.9f, 7.1f);
        Game.Run(600);
        Assert.Equal(2.5f, Game.At(boss).y, 1);
        Assert.Equal(0f, Game.Velocity(boss).y);
        Assert.Equal(2f, Math.Abs(Game.Velocity(boss).x));
        State<BossOne> state = boss.GetComponent<BossOne>().stateMachine.currentState;
        Assert.True(state == BossStrafeRightState.Instance || state == BossStrafeLeftState.Instance);

        GameObject[] slimes = Game.All("Slime(Clone)");
        Game.Run(30);
        Assert.Equal(3, Game.Since(slimes, "Slime(Clone)").Length);
    }

    // beats the bosses before the one asked for, so that it may come
    internal static GameObject Boss(int score, string name)
    {
        // Each threshold above the current score and below the one asked for is set in turn. A
        // frame brings that threshold's boss, which is then destroyed, and the next frame carries
        // out the Destroy. For example, Boss(8000) from a score of 0 beats the bosses at 1500 and
        // 4500 first.
        foreach (int turn in new[] { 1500, 4500, 8000, 10500, 11500 }.Where(turn => turn > ScoreKeeper.score && turn < score))
        {
            ScoreKeeper.score = turn;
            Game.Run(1);
            UnityEngine.Object.Destroy(GameObject.FindWithTag("Boss"));
            Game.Run(1);
        }

        // The strict < keeps the asked threshold out of the loop, so it is set here, and its boss
        // must be the only object with that name.
        ScoreKeeper.score = score;
        Game.Run(1);
        return Assert.Single(Game.All(name));
    }

    [Fact]
    public void Job12_BossTwoChargesThenFiresOneLaser()
    {
        Game.New();
        GameObject boss = Boss(4500, "Boss Two(Clone)");
        // stateMachine may still be null on early frames, hence ?. in the condition. The boss
        // reaches its charge state after 720 to 1020 frames, at y about 1.
        int frames = Game.RunWhile(() => boss.GetComponent<BossTwo>().stateMachine?.currentState != BossTwoCharge.Instance, 1200);
        StateMachine<BossTwo> machine = boss.GetComponent<BossTwo>().stateMachine;

        Assert.Equal(1f, Game.At(boss).y, 1);
        Assert.InRange(frames, 720, 1020);
        // The charge holds the boss still and lasts 59 to 61 frames, counting the 30 just run;
        // after it the machine is in BossTwoFire.
        Game.Run(30);
        Assert.Equal(new Vector2(0, 0), Game.Velocity(boss));
        Assert.InRange(30 + Game.RunWhile(() => machine.currentState == BossTwoCharge.Instance, 100), 59, 61);
        Assert.Equal(BossTwoFire.Instance, machine.currentState);
        Game.Run(1);

        // One laser appears 3.43 below the boss. It lasts 179 to 182 frames, after which the boss
        // strafes left, and two frames later no BossLaser is left.
        GameObject laser = Assert.Single(Game.All("Laser(Clone)"));
        Assert.Equal(Game.At(boss).y - 3.43f, Game.At(laser).y, 3);
        frames = Game.RunWhile(() => GameObject.FindGameObjectsWithTag("BossLaser").Length == 1 && machine.currentState == BossTwoFire.Instance, 200);
        Assert.InRange(frames, 179, 182);
        Assert.Equal(BossTwoStrafeLeft.Instance, machine.currentState);
        Game.Run(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("BossLaser"));
    }

    [Fact]
    public void Job13_BossThreeChargesThenFiresSpreads()
    {
        Game.New();
        GameObject boss = Boss(8000, "Boss Three(Clone)");
        // Boss Three starts charging within 400 frames, at y 2.85 to 3, with its Animator in the
        // charge state. No boss shot is fired during the 59 to 61 frames of the charge.
        Game.RunWhile(() => boss.GetComponent<BossThree>().stateMachine?.currentState != BossThreeCharge.Instance, 400);
        StateMachine<BossThree> machine = boss.GetComponent<BossThree>().stateMachine;
        Assert.InRange(Game.At(boss).y, 2.85f, 3f);
        Assert.Equal("boss_three_charge", boss.GetComponent<Animator>().state);
        Assert.InRange(Game.RunWhile(() => machine.currentState == BossThreeCharge.Instance, 100), 59, 61);
        Assert.Empty(Game.All("Boss Shot(Clone)"));

        Assert.Equal(BossThreeAttack.Instance, machine.currentState);
        // The first attack fires a spread of three: one straight down and two at ±0.7 to the
        // sides. It also sets nextFire 0.5 after the current Time.time.
        Game.RunWhile(() => Game.All("Boss Shot(Clone)").Length == 0, 60);
        Vector2[] spread = Game.All("Boss Shot(Clone)").Select(Game.Velocity).ToArray();
        Assert.Equal(new[] { new Vector2(0, -1), new Vector2(-0.7f, -1), new Vector2(0.7f, -1) }, spread);
        Assert.Equal(Time.time + 0.5f, boss.GetComponent<BossThree>().nextFire, 3);
    }

    [Fact]
    public void Job14_ShotsWearDownABossThatPaysWhenBeaten()
    {
        Game.New();
        ScoreKeeper.score = 1500;
        // Two frames let Boss One appear, and at full health it has 130 hp.
        Game.Run(2);
        GameObject boss = Assert.Single(GameObject.FindGameObjectsWithTag("Boss"));
        InteractWithPlayer stats = boss.GetComponent<InteractWithPlayer>();
        Assert.Equal(130, stats.hp);
        // With the mouse at 300 the ship sits at x 0, under a boss that strafes, so only some
        // shots hit in 120 frames and hp ends between 120 and 129.
        Game.Run(120, 300);
        Assert.InRange(stats.hp, 120, 129);

        // At hp 1 the next hit beats the boss within 40 frames. That pays 1000, taking the score
        // from 1500 to 2500, and leaves one explosion.
        stats.hp = 1;
        Game.RunWhile(() => boss, 40, 300);
        Assert.False(boss);
        Assert.Equal(2500, ScoreKeeper.score);
        Assert.Single(Game.All("Explosion(Clone)"));
    }
}
