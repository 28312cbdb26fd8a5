/*
 * Spawns creatures from the stock, right-clicks them and checks each power: the bomb chasing the
 * nearest enemy and hurting around it, exploding after three seconds without a target or once its
 * target is gone, the heal, and the trap.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Farm;

public class PowerTests
{
    [Fact]
    public void TheBombRunsAtTheNearestEnnemyAndHurtsItsRadius()
    {
        Load();
        Spawn(stock.bougnouxBomb, new Vector3(2, 0, 0));
        EnnemyScript near = Spawn(ennemyPrefab, new Vector3(8, 0, 0)).GetComponent<EnnemyScript>();
        EnnemyScript far = Spawn(ennemyPrefab, new Vector3(8, 0, 12)).GetComponent<EnnemyScript>();
        // Near starts at 60 and must end at 35 after the blast; far, 12 units from near, must keep
        // 25, so the blast may not reach it.
        near.life = 60;
        Do("wait 0.1", "click right Bomb", "wait 1.5");
        Assert.Empty(Object.FindObjectsOfType<NormalBomb>());
        Assert.Single(All("Explosion"));
        Assert.Equal((35, 25), (near.life, far.life));
    }

    [Fact]
    public void WithNoEnnemyTheBombExplodesAfterThreeSeconds()
    {
        Load();
        Transform bomb = Spawn(stock.bougnouxBomb, new Vector3(8, 0, 8)).transform;
        Do("wait 0.1", "click right Bomb");
        // Records where the bomb stands and faces right after the click, to check it walks
        // straight ahead.
        Vector3 from = bomb.position, ahead = bomb.forward;
        Do("wait 2.9");
        Assert.Single(Object.FindObjectsOfType<NormalBomb>());
        // After 2.9 seconds the bomb must still exist and its whole displacement must point along
        // its first forward, within 0.01.
        Assert.True(((bomb.position - from).normalized - ahead).magnitude < 0.01f);
        Do("wait 0.2");
        Assert.Empty(Object.FindObjectsOfType<NormalBomb>());
        Assert.Single(All("Explosion"));
    }

    [Fact]
    public void ABombWhoseEnnemyIsGoneWalksOnToItsFuse()
    {
        Load();
        Transform bomb = Spawn(stock.bougnouxBomb, new Vector3(2, 0, 0)).transform;
        GameObject ennemy = Spawn(ennemyPrefab, new Vector3(10, 0, 0));
        Do("wait 0.1", "click right Bomb", "wait 0.5");
        // The target goes away half a second after the click; the bomb must still cover more than
        // 2 units in the next second and explode by 3 seconds after the click.
        Object.Destroy(ennemy);
        Vector3 from = bomb.position;
        Do("wait 1");
        Assert.True(Vector3.Distance(bomb.position, from) > 2);
        Do("wait 1.5");
        Assert.Single(All("Explosion"));
    }

    [Fact]
    public void TheHealCreatureGivesLifeAndLeavesItsEffect()
    {
        Load();
        // Life drops by 50 first so the heal has room; 80 is expected one frame after the click.
        controller.changeLifePoint(-50);
        Spawn(stock.bougnouxHeal, new Vector3(2, 0, 0));
        Do("wait 0.1", "click right Heal", "wait 0.02");
        Assert.Equal(80, controller.actualLife);
        Assert.Same(avatar.transform, All("HealEffect").Single().transform.parent);
        Assert.Empty(Object.FindObjectsOfType<NormalHeal>());
    }

    [Fact]
    public void TheArmedTrapGoesOffOnAnEnnemyAndLeavesSmallCreaturesToSquash()
    {
        Load();
        NormalTrap trap = Spawn(stock.bougnouxTrap, new Vector3(2, 0, 2)).GetComponent<NormalTrap>();
        Do("wait 1", "click right Trap", "wait 0.5");
        Vector3 at = trap.transform.position;
        Assert.True(trap.colliderTriggerTrap.enabled);
        Assert.DoesNotContain(trap.gameObject, main.bougnouxFollower);
        // Puts the enemy 6 units past the trap on the line from the avatar, on the trap's far
        // side.
        EnnemyScript ennemy = Spawn(ennemyPrefab, at + (at - avatar.transform.position).normalized * 6).GetComponent<EnnemyScript>();
        Do("wait 1");
        Assert.Equal(at, trap.transform.position);
        // Up to 3 seconds for the trap to go off; it must stay where it was armed, take the enemy
        // with it and leave 5 small creatures.
        Until(() => trap == null, 3);
        Assert.True(ennemy == null);
        Assert.Equal(5, Object.FindObjectsOfType<BougnouxBleuAPoil>().Length);
        // Walking the avatar onto the trap's spot must squash all of them.
        WalkTo(at);
        Assert.Empty(Object.FindObjectsOfType<BougnouxBleuAPoil>());
    }
}
