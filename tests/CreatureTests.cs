using System.Linq;
using UnityEngine;
using Xunit;
using static Farm;

public class CreatureTests
{
    [Fact]
    public void EveryEmptySlotGrowsARandomBerryBetweenTheBushBounds()
    {
        Load();
        BerryBush bush = Object.FindObjectsOfType<BerryBush>()[0];
        // One slot is filled by hand; the others must stay empty until past 2.9 seconds and be
        // filled by 6 seconds.
        Spawn(bush.healBerryPrefab, Object.FindObjectsOfType<berrySpawn>()[0].transform.position);
        Do("wait 2.9");
        Assert.Single(Object.FindObjectsOfType<berry>());
        Do("wait 3.1");
        berry[] berries = Object.FindObjectsOfType<berry>();
        Assert.Equal(3, berries.Length);
        Assert.All(Object.FindObjectsOfType<berrySpawn>(), slot => Assert.Contains(berries, b => b.transform.position == slot.transform.position && b.tag == "Berry"));
    }

    [Fact]
    public void ABerryIsTakenOnlyWithinReachAndOneAtATime()
    {
        Load();
        Do("wait 6");
        // From the start position the berry is out of reach, so nothing is taken.
        Do("click left Berry");
        Assert.DoesNotContain(Object.FindObjectsOfType<berry>(), b => b.isHold);
        WalkTo(new Vector3(5, 0, 0));
        Do("click left " + All("Berry")[0].name);
        berry held = Object.FindObjectsOfType<berry>().Single(b => b.isHold);
        Assert.Same(main.avatarHoldObjectPosition, held.transform.parent);
        // A second berry clicked while one is held is not taken.
        Do("click left " + All("Berry").First(g => !g.GetComponent<berry>().isHold).name);
        Assert.Single(Object.FindObjectsOfType<berry>(), b => b.isHold);
    }

    [Fact]
    public void AnEggSmokesThenHatchesANeutralCreature()
    {
        Load();
        Do("wait 5.1");
        GameObject egg = All("Egg(Clone)")[0];
        Assert.Equal(2, All("Egg(Clone)").Length);
        // The smoke shows by 13 seconds after loading and the egg hatches before 13.3.
        Do("wait 7.9");
        Assert.True(egg.GetComponent<BougnouxEggs>().Smoke.activeSelf);
        Do("wait 0.3");
        // Unity's overloaded == makes the destroyed egg compare equal to null.
        Assert.True(egg == null);
        Assert.Equal(2, Object.FindObjectsOfType<BougnouxNeutral>().Length);
    }

    [Fact]
    public void NeutralCreaturesJoinTheAvatarAndFollowIt()
    {
        Load();
        // By 13.5 seconds both eggs have hatched into neutral creatures.
        Do("wait 13.5");
        WalkTo(new Vector3(-4, 0, 0));
        Assert.Equal(2, main.bougnouxFollower.Count);
        Do("move 1 0 2", "wait 3");
        Assert.All(main.bougnouxFollower, f => Assert.InRange(Vector3.Distance(f.transform.position, avatar.transform.position), 1, 5));
    }

    [Fact]
    public void FiveCreaturesFollowAtMost()
    {
        Load();
        for (int i = 0; i < 6; i++)
        {
            // Six neutrals in a row along z = 3, one more than the follower cap of five.
            Spawn(stock.bougnouxNeutral, new Vector3(i - 3, 0, 3));
        }
        Do("wait 0.1");
        Assert.Equal(5, main.bougnouxFollower.Count);
        Assert.Single(Object.FindObjectsOfType<BougnouxNeutral>(), b => !b.isWithPlayer);
        Assert.Equal(6, All("New Game Object").Length);
    }

    [Fact]
    public void ABerryTurnsANeutralAndItsOwnKindGrowsIt()
    {
        Load();
        // The creatures stay where they are put, clear of the berry that the avatar holds above them.
        Spawn(stock.bougnouxNeutral, new Vector3(2, 0, 2)).GetComponent<BougnouxScript>().canMove = false;
        BerryBush bush = Object.FindObjectsOfType<BerryBush>()[0];
        Feed(bush.trapBerryPrefab, "Bougnoux");
        NormalTrap trap = Object.FindObjectsOfType<NormalTrap>().Single();
        trap.canMove = false;
        Assert.Contains(trap.gameObject, main.bougnouxFollower);
        Assert.Empty(Object.FindObjectsOfType<BougnouxNeutral>());
        for (int i = 0; i < 5; i++)
        {
            Feed(bush.trapBerryPrefab, "Trap");
        }
        // Five trap berries leave the growth at 4, and the scale 1.4641 is 1.1 to the fourth
        // power.
        Assert.Equal((4, 125), (trap.actualGrowth, trap.damages));
        Assert.Equal(1.4641f, trap.transform.localScale.x, 3);
        // A berry of another kind does not grow the trap but is still used up.
        Feed(bush.bombBerryPrefab, "Trap");
        Assert.Equal(4, trap.actualGrowth);
        Assert.Empty(Object.FindObjectsOfType<berry>());
    }

    /// <summary>
    /// Takes a berry put beside the avatar and clicks the creature with it.
    /// </summary>
    static void Feed(GameObject berryPrefab, string creature)
    {
        // The berry is put one unit up and 1.5 behind the avatar, within its reach.
        Spawn(berryPrefab, avatar.transform.position + new Vector3(0, 1, -1.5f));
        Do("wait 0.04", "click left " + berryPrefab.name, "click left " + creature, "wait 0.02");
    }
}
