using UnityEngine;

/// <summary>
/// Random picks for the spawners and bosses. Every slot is equally likely, so an entry that fills
/// more slots comes more often.
/// </summary>
public static class Choose
{
    // picks one slot of the table, e.g. the enemy or power-up to spawn
    public static GameObject ChooseProb(GameObject[] objects)
    {
        return objects[Random.Range(0, objects.Length)];
    }

    // picks one entry, e.g. a wait time or a starting direction
    public static float ChooseNumber(float[] numbers)
    {
        return numbers[Random.Range(0, numbers.Length)];
    }
}
