using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scene that Play builds, frame by frame, as a player would.
/// </summary>
static class Game
{
    public static void New(int seed = 1)
    {
        Random.InitState(seed);
        Scene.Build();
    }

    // the mouse at screen pixel x: 0 the left edge, 300 the middle, 600 the right edge
    public static void Run(int frames, float x = 600, bool held = false)
    {
        for (int i = 0; i < frames; i++)
        {
            SceneManager.RunFrame(new Vector3(x, 0, 0), held, Scene.FrameTime);
        }
    }

    // a click, two frames up, then a second press held for frames more
    public static void DoubleClickAndHold(int frames)
    {
        Run(1, 600, true);
        Run(2);
        Run(frames, 600, true);
    }

    // runs frames while the condition holds, at most most of them; returns how many ran
    public static int RunWhile(System.Func<bool> condition, int most, float x = 600)
    {
        int frames = 0;
        for (; frames < most && condition(); frames++)
        {
            Run(1, x);
        }

        return frames;
    }

    public static GameObject[] All(string name) => SceneManager.ObjectsInScene().Where(obj => obj.name == name).ToArray();

    // the objects named name that have come into play since before
    public static GameObject[] Since(GameObject[] before, string name) => All(name).Except(before).ToArray();

    public static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    public static PlayerController Ship => GameObject.Find("Player").GetComponent<PlayerController>();

    public static SpawnEnemies Spawner => GameObject.Find("Enemy Spawner").GetComponent<SpawnEnemies>();

    public static PowerUpSpawn PickupSpawner => GameObject.Find("PowerUp Spawner").GetComponent<PowerUpSpawn>();

    // one of the game's own prefabs put in play, as a spawner puts it
    public static GameObject Put(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    public static Vector2 Velocity(GameObject obj) => obj.GetComponent<Rigidbody2D>().velocity;

    public static Vector3 At(GameObject obj) => obj.transform.position;
}
