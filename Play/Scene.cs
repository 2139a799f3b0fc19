/*
 * Builds a whole game in code and reports what it shows. Build empties the scene, resets the
 * static score and fills the layer matrix from the meetings list. It then makes every prefab,
 * wires them into the fields of the scripts that spawn or fire them, and creates the camera, the
 * two texts, the player and both spawners. The helpers stack: Shot and Enemy each build on Body,
 * and Body adds to what it is given. Screen later finds Player, Score and HealthUI by name, so
 * those names tie it to Build.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// What the editor's scene and prefabs would hold, built in code. Art and sound are blank
    /// placeholders: a white sprite, a named clip.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Each frame that Program runs is this long, so 60 frames make one second of play.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        // layers, as the project settings would set them; the charge bubble stays on Default
        const int Default = 0, PlayerLayer = 8, PlayerShots = 9, Enemies = 10, EnemyShots = 11, Pickups = 12;

        // the layer pairs that meet; every other pair is ignored
        static readonly (int, int)[] meetings =
        {
            (PlayerLayer, Enemies), (PlayerLayer, EnemyShots), (PlayerLayer, Pickups),
            (PlayerShots, Enemies), (PlayerShots, EnemyShots), (PlayerShots, Default),
        };

        /// <summary>
        /// Empties the scene and builds a new game: camera, player, score, health and the spawners,
        /// with every prefab that their fields name.
        /// </summary>
        public static void Build()
        {
            SceneManager.Clear();
            // The score is a static field that no object of the scene holds, so it is set to 0
            // here for the new game.
            ScoreKeeper.score = 0;
            int[] layers = { Default, PlayerLayer, PlayerShots, Enemies, EnemyShots, Pickups };
            foreach (int a in layers)
            {
                foreach (int b in layers)
                {
                    // Every pair, a layer with itself included, is ignored unless meetings has it
                    // in either order. For example, (Enemies, PlayerShots) is kept through
                    // (PlayerShots, Enemies), while (Enemies, Enemies) and (EnemyShots, Pickups)
                    // are ignored. Tuples compare by value, so IndexOf finds an equal pair.
                    if (Array.IndexOf(meetings, (a, b)) < 0 && Array.IndexOf(meetings, (b, a)) < 0)
                    {
                        // Each unordered pair comes up twice, as (a, b) and (b, a); marking it
                        // again changes nothing, since the call marks both orders.
                        Physics2D.IgnoreLayerCollision(a, b);
                    }
                }
            }

            // effects
            GameObject particle = SceneManager.CreatePrefab("Particle");
            particle.AddComponent<SelfDestruct>().timeLeft = 1;
            GameObject explosion = Sprite("Explosion");
            ExplosionEffect blast = explosion.AddComponent<ExplosionEffect>();
            blast.particleEffect = particle;
            blast.explosionSound = new AudioClip("explosion");
            GameObject flash = Sprite("White Flash");
            flash.AddComponent<WhiteFlash>();
            GameObject slimeDying = Sprite("Slime Dying");
            slimeDying.AddComponent<Rigidbody2D>();
            slimeDying.AddComponent<SlimeDying>().dyingSound = new AudioClip("slime dying");

            // the player's shots
            GameObject shot = Shot("Shot", PlayerShots, 2);
            // The super shot is a 1 by 1 box lasting 1.5 seconds, and it carries a SuperBubble
            // instead of a Projectile, so InteractWithPlayer lets it go on through.
            GameObject superShot = Body(SceneManager.CreatePrefab("Super Shot"), PlayerShots, 1, 1, 1.5f);
            SuperBubble bubble = superShot.AddComponent<SuperBubble>();
            bubble.bonusPointsFifty = Sprite("+50");
            bubble.bonusPointsFifty.AddComponent<BonusPoints>();
            bubble.bonusPointsHundred = Sprite("+100");
            bubble.bonusPointsHundred.AddComponent<BonusPoints>();
            bubble.bonusSound = new AudioClip("bonus");
            // It gets no Rigidbody2D or SelfDestruct, and under meetings its Default layer meets
            // only PlayerShots.
            GameObject charge = SceneManager.CreatePrefab("Charge Bubble");
            charge.tag = "BubbleCharge";
            charge.AddComponent<BoxCollider2D>();
            charge.AddComponent<Animator>();
            charge.AddComponent<BubbleChargeObj>();

            // enemies, their shots, and the bosses
            GameObject enemyShot = Shot("Enemy Shot", EnemyShots, 3);
            // All three enemy types are 0.8 boxes; Enemy Two alone lasts 5 seconds and has a shot
            // to fire, and the others last 3.
            GameObject enemyOne = Enemy("Enemy One", "Enemy", 0.8f, 3, explosion);
            enemyOne.AddComponent<EnemyOne>().damage = 1;
            GameObject enemyTwo = Enemy("Enemy Two", "Enemy", 0.8f, 5, explosion);
            EnemyTwo two = enemyTwo.AddComponent<EnemyTwo>();
            two.hspeed = 2;
            two.projectile = enemyShot;
            two.fireSound = new AudioClip("enemy fire");
            two.enemyHit = new AudioClip("enemy hit");
            GameObject enemyThree = Enemy("Enemy Three", "Enemy", 0.8f, 3, explosion);
            enemyThree.AddComponent<EnemyThree>();

            // Slime and Boss Shot are enemy shots like Enemy Shot but last 10 seconds instead of
            // 3.
            GameObject slime = Shot("Slime", EnemyShots, 10);
            slime.AddComponent<BossSlime>().bubbleEffect = slimeDying;
            // The laser is made by hand, not through Shot or Body: a tall 0.6 by 6 box on the
            // enemy shot layer with no Rigidbody2D, Projectile or SelfDestruct.
            GameObject laser = SceneManager.CreatePrefab("Laser");
            laser.tag = "BossLaser";
            laser.layer = EnemyShots;
            laser.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 6);
            laser.AddComponent<BossLaser>();

            // Bosses pass lifetime 0, so Body gives them no SelfDestruct, and the Boss tag makes
            // Enemy add an Animator.
            GameObject bossOne = Enemy("Boss One", "Boss", 1.8f, 0, explosion);
            BossOne one = bossOne.AddComponent<BossOne>();
            one.projectile = slime;
            one.fireSound = new AudioClip("boss fire");
            one.bossHit = new AudioClip("boss hit");
            one.bossHitsb = new AudioClip("boss hit by super shot");
            GameObject bossTwo = Enemy("Boss Two", "Boss", 1.8f, 0, explosion);
            BossTwo twoBoss = bossTwo.AddComponent<BossTwo>();
            twoBoss.bossLaser = laser;
            twoBoss.fireSound = new AudioClip("laser");
            // Boss Two and Boss Three take Boss One's clip objects, so all three bosses share the
            // same hit sounds.
            twoBoss.bossHit = one.bossHit;
            twoBoss.bossHitsb = one.bossHitsb;
            GameObject bossThree = Enemy("Boss Three", "Boss", 1.8f, 0, explosion);
            BossThree three = bossThree.AddComponent<BossThree>();
            three.bossProjectile = Shot("Boss Shot", EnemyShots, 10);
            three.fireSound = one.fireSound;
            three.bossHit = one.bossHit;
            three.bossHitsb = one.bossHitsb;

            // pickups
            GameObject hpPickup = Body(SceneManager.CreatePrefab("HP PowerUp"), Pickups, 0.5f, 0.5f, 4);
            hpPickup.AddComponent<PowerUpHP>().getSound = new AudioClip("pickup");
            GameObject bubblePickup = Body(SceneManager.CreatePrefab("Bubble PowerUp"), Pickups, 0.5f, 0.5f, 4);
            bubblePickup.AddComponent<PowerUpBubble>().getSound = new AudioClip("pickup");

            // the scene
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            UnityEngine.Camera view = camera.AddComponent<UnityEngine.Camera>();
            // These sizes match the X range that Program reads. With the orthographic half-height
            // of 5, the half-width is 5 * 600 / 1000 = 3, so pixel 0 maps to world x -3, pixel 300
            // to 0 and pixel 600 to 3.
            view.pixelWidth = 600;
            view.pixelHeight = 1000;
            camera.AddComponent<CameraControl>();

            // Screen finds these two objects by the names Score and HealthUI, and
            // InteractWithPlayer finds Score, so the names must stay as they are.
            GameObject score = new GameObject("Score");
            score.AddComponent<Text>();
            score.AddComponent<ScoreKeeper>();
            GameObject health = new GameObject("HealthUI");
            health.AddComponent<Text>();
            health.AddComponent<HealthPoints>();

            // The player is created straight into the scene, not from a prefab, so its name has no
            // (Clone); lifetime 0 gives it no SelfDestruct.
            GameObject player = Body(new GameObject("Player"), PlayerLayer, 0.8f, 0.8f, 0);
            player.transform.position = new Vector3(0, -4, 0);
            player.AddComponent<Animator>();
            GameObject shotSpawn = new GameObject("Shot Spawn");
            shotSpawn.transform.position = new Vector3(0, -3.5f, 0);
            // The spawn point starts at (0, -3.5), 0.5 above the ship, and as a child it moves
            // with the ship.
            shotSpawn.transform.parent = player.transform;
            PlayerController ship = player.AddComponent<PlayerController>();
            ship.shot = shot;
            ship.superShot = superShot;
            ship.bubbleCharge = charge;
            ship.flash = flash;
            ship.shotSpawn = shotSpawn.transform;
            ship.bubbleSound = new AudioClip("bubble");
            ship.superBubbleSound = new AudioClip("super bubble");
            ship.hitSound = new AudioClip("player hit");
            ship.fullyChagred = new AudioClip("fully charged");

            GameObject enemySpawner = new GameObject("Enemy Spawner");
            // With the camera's half-height of 5, the top edge is at y 5, so both spawners sit one
            // unit above it.
            enemySpawner.transform.position = new Vector3(0, 6, 0);
            SpawnEnemies spawn = enemySpawner.AddComponent<SpawnEnemies>();
            spawn.enemy_one = enemyOne;
            spawn.enemy_two = enemyTwo;
            spawn.enemy_three = enemyThree;
            spawn.boss_one = bossOne;
            spawn.boss_two = bossTwo;
            spawn.boss_three = bossThree;
            // Table fills all eight slots with Enemy One, so every pick that Choose.ChooseProb
            // makes from it gives Enemy One; the same holds for the HP pickup below.
            spawn.Enemies = Table(enemyOne);

            GameObject powerUpSpawner = new GameObject("PowerUp Spawner");
            powerUpSpawner.transform.position = new Vector3(0, 6, 0);
            PowerUpSpawn powerUps = powerUpSpawner.AddComponent<PowerUpSpawn>();
            powerUps.hp_powerup = hpPickup;
            powerUps.bubble_powerup = bubblePickup;
            powerUps.powerUps = Table(hpPickup);
        }

        /// <summary>
        /// One line of what the screen shows: the time, the score and health texts, where the ship
        /// is, and the objects in play by name with their counts.
        /// </summary>
        public static string Screen()
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (GameObject obj in SceneManager.ObjectsInScene())
            {
                // Only names ending in (Clone) are counted, so prefab names and the objects Build
                // names directly, such as Player and Score, never show.
                if (obj.name.EndsWith("(Clone)"))
                {
                    // Replace removes every (Clone), so a copy of a copy, named
                    // Shot(Clone)(Clone), counts as Shot too.
                    string name = obj.name.Replace("(Clone)", "");
                    // GetValueOrDefault gives 0 for a name not yet seen, so the first copy counts
                    // as 1.
                    counts[name] = counts.GetValueOrDefault(name) + 1;
                }
            }

            List<string> inPlay = new List<string>();
            foreach (KeyValuePair<string, int> count in counts)
            {
                inPlay.Add(count.Key + " " + count.Value);
            }

            GameObject player = GameObject.Find("Player");
            // The Object bool is false both for null and for a destroyed Player, which gives ship
            // gone; x -0.5 prints as ship x -0.50.
            string ship = player ? FormattableString.Invariant($"ship x {player.transform.position.x:0.00}") : "ship gone";
            // Invariant formatting prints the time as 1.50 with a point in any culture. The texts
            // are as their Update last set them, e.g. Score: 0 and Health: 4, and Score and
            // HealthUI must be in the scene, as Build makes them.
            return FormattableString.Invariant($"{Time.time:0.00}s | {GameObject.Find("Score").GetComponent<Text>().text} | ")
                + $"{GameObject.Find("HealthUI").GetComponent<Text>().text} | {ship} | {string.Join(", ", inPlay)}";
        }

        static GameObject[] Table(GameObject entry) => new[] { entry, entry, entry, entry, entry, entry, entry, entry };

        static GameObject Sprite(string name)
        {
            GameObject prefab = SceneManager.CreatePrefab(name);
            prefab.AddComponent<SpriteRenderer>();
            return prefab;
        }

        // a moving object with a box trigger; whatever leaves the screen removes itself after lifetime seconds
        static GameObject Body(GameObject obj, int layer, float width, float height, float lifetime)
        {
            obj.layer = layer;
            obj.AddComponent<Rigidbody2D>();
            obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            // Lifetime 0 or less adds no SelfDestruct, which is how bosses and the player are
            // built.
            if (lifetime > 0)
            {
                obj.AddComponent<SelfDestruct>().timeLeft = lifetime;
            }

            return obj;
        }

        static GameObject Shot(string name, int layer, float lifetime)
        {
            // Every shot, the player's or an enemy's, is a 0.3 box with a Projectile of damage 1;
            // only the layer and lifetime differ.
            GameObject shot = Body(SceneManager.CreatePrefab(name), layer, 0.3f, 0.3f, lifetime);
            shot.AddComponent<Projectile>().damage = 1;
            return shot;
        }

        static GameObject Enemy(string name, string tag, float size, float lifetime, GameObject explosion)
        {
            GameObject enemy = Body(SceneManager.CreatePrefab(name), Enemies, size, size, lifetime);
            enemy.tag = tag;
            // InteractWithPlayer copies this explosion prefab to where the enemy dies.
            enemy.AddComponent<InteractWithPlayer>().explosion = explosion;
            if (tag == "Boss")
            {
                enemy.AddComponent<Animator>();
            }

            return enemy;
        }
    }
}
