using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the farm scene that play/ builds, through its typed commands.
/// </summary>
static class Farm
{
    public static MainScript main => MainScript.m_MainScript;
    public static GameObject avatar => main.avatar;
    public static CharacterController controller => avatar.GetComponent<CharacterController>();
    public static BougnouxStateStock stock => main.GetComponent<BougnouxStateStock>();
    public static GameObject ennemyPrefab => main.waveManager.waves[0].bursts[0].ennemies[0].ennemy;

    public static void Load()
    {
        Program.Start();
        Do("button play", "wait 0.04");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Do(command);
        }
    }

    /// <summary>
    /// Lets the game run until the condition holds, for at most the given seconds.
    /// </summary>
    public static void Until(Func<bool> done, float seconds)
    {
        for (float waited = 0; waited < seconds && !done(); waited += Time.deltaTime)
        {
            PlayerLoop.Frame();
        }
        Assert.True(done());
    }

    public static GameObject[] All(string prefix) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name.StartsWith(prefix)).ToArray();

    public static GameObject Spawn(GameObject prefab, Vector3 position) => Object.Instantiate(prefab, position, Quaternion.identity);

    /// <summary>
    /// Walks the avatar to a point, at 5 units a second.
    /// </summary>
    public static void WalkTo(Vector3 point)
    {
        Vector3 way = point - avatar.transform.position;
        Do(FormattableString.Invariant($"move {way.normalized.x} {way.normalized.z} {way.magnitude / 5}"), "wait 0.2");
    }
}
