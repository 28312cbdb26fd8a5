/*
 * Drives the farm scene through Farm's commands to check night play: the G key swapping day and
 * night objects, lights, sounds and materials, the farm door starting the night only from its
 * trigger, wave bursts spawning in order, the victory menu after the last wave, and an enemy's
 * hits on the avatar. Each test first calls Load, which starts the program and presses play, then
 * steps game time with waits and reads MainScript fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Farm;

public class NightTests
{
    [Fact]
    public void GSwitchesDayAndNight()
    {
        Load();
        // Waits long enough for a cloud to exist, since the cloud material check below indexes the
        // first one.
        Do("wait 2.1");
        Light window = main.obj_night.GetComponentInChildren<Light>();
        Do("key G", "wait 0.02");
        // The tuple order is obj_day, obj_night, lightDay, lightNight.
        Assert.Equal((false, true, false, true), (main.obj_day.activeSelf, main.obj_night.activeSelf, main.lightDay.activeSelf, main.lightNight.activeSelf));
        Assert.Equal((false, true), (main.soundDay.isPlaying, main.soundNight.isPlaying));
        Assert.Same(main.nightFarmMaterial, main.farmMesh.GetComponent<MeshRenderer>().material);
        Assert.Equal("CloudNight", All("Cloud(Clone)")[0].GetComponent<MeshRenderer>().material.name);
        // Lets up to 12 seconds pass until the night light leaves intensity 2; the asserts right
        // after the second G expect the switch back to day without an extra frame.
        Until(() => window.intensity != 2, 12);
        Do("key G");
        Assert.Equal((true, false, true, false), (main.obj_day.activeSelf, main.obj_night.activeSelf, main.soundDay.isPlaying, main.lightNight.activeSelf));
        Assert.Same(main.dayFarmMaterial, main.farmMesh.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void TheFarmDoorStartsTheNightOnlyFromItsTrigger()
    {
        Load();
        GameObject panel = avatar.GetComponentInChildren<InteractionTrigger>().UIFarmPrefab;
        // From the starting spot the door click must not start the night.
        Do("click left FarmDoor");
        Assert.False(main.isInNightMode);
        Do("move 0 -1 1");
        // A berry is spawned one unit to the avatar's right, then pushed 5 units away; the panel
        // is still expected to be shown afterwards.
        GameObject berry = Spawn(Object.FindObjectsOfType<BerryBush>()[0].healBerryPrefab, avatar.transform.position + Vector3.right);
        Do("wait 0.02");
        berry.transform.position += 5 * Vector3.right;
        Do("wait 0.02");
        Assert.True(panel.activeSelf);
        Do("click left FarmDoor");
        Assert.True(main.isInNightMode);
        Assert.True(main.obj_night.activeSelf);
    }

    [Fact]
    public void AWaveSpawnsItsBurstsInOrderAndDayComesBackAfterItsLastEnnemy()
    {
        Load();
        WaveManager waves = main.waveManager;
        Assert.False(All("SpawnerEast").Single().GetComponent<MeshRenderer>().enabled);
        // After G the first enemy must not exist at 0.9 seconds but must by 1.1, near (14, 0, 10);
        // the second comes near (-14, 0, 10) by 3.1 seconds.
        Do("key G", "wait 0.9");
        Assert.Empty(waves.ennemyList);
        Do("wait 0.2");
        GameObject first = waves.ennemyList.Single();
        Assert.True(Vector3.Distance(first.transform.position, new Vector3(14, 0, 10)) < 0.5f);
        Do("wait 2");
        Assert.Equal(2, waves.ennemyList.Count);
        Assert.True(Vector3.Distance(waves.ennemyList[1].transform.position, new Vector3(-14, 0, 10)) < 0.5f);
        Assert.True(Vector3.Distance(first.transform.position, avatar.transform.position) < 15);
        // Iterates over a copy because the list is expected to be empty once each enemy has taken
        // 25 damage.
        foreach (GameObject ennemy in waves.ennemyList.ToArray())
        {
            ennemy.GetComponent<EnnemyScript>().TakeDamage(25);
        }
        Assert.Empty(waves.ennemyList);
        // Night must still hold 1.9 seconds after the last kill and be over by 2.1.
        Do("wait 1.9");
        Assert.True(main.isInNightMode);
        Do("wait 0.2");
        Assert.False(main.isInNightMode);
    }

    [Fact]
    public void TheLastWaveBeatenShowsTheVictory()
    {
        Load();
        // Each round presses G, waits 4 seconds for both bursts, kills everything and waits 2.1
        // seconds; after the second round the victory menu is up and night mode stays on.
        for (int wave = 0; wave < 2; wave++)
        {
            Do("key G", "wait 4");
            foreach (GameObject ennemy in main.waveManager.ennemyList.ToArray())
            {
                ennemy.GetComponent<EnnemyScript>().TakeDamage(25);
            }
            Do("wait 2.1");
        }
        Assert.True(main.victoryMenu.activeSelf);
        Assert.True(main.isInNightMode);
    }

    [Fact]
    public void AnEnnemyHitsTheAvatarThenWaitsForItsCooldown()
    {
        Load();
        Do("key G");
        // The first hit costs 10 life and stops the enemy; the next one must land between 1.2 and
        // 1.4 seconds later.
        Until(() => controller.actualLife < 100, 12);
        Assert.Equal(90, controller.actualLife);
        EnnemyCaC ennemy = main.waveManager.ennemyList[0].GetComponent<EnnemyCaC>();
        Assert.False(ennemy.canMove);
        Do("wait 1.2");
        Assert.Equal(90, controller.actualLife);
        Do("wait 0.2");
        Assert.Equal(80, controller.actualLife);
    }
}
