/*
 * Checks scenery behaviour: mouse highlights that follow the pointer and switch from day to night
 * style, clouds that drift toward negative x and are replaced, the gate animator flag while the
 * avatar stands in it, and the life bar facing the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Farm;

public class SceneryTests
{
    [Fact]
    public void TheMouseHighlightsBerriesCreaturesAndTheDoorUntilItMovesOn()
    {
        Load();
        Do("wait 6", "point Berry");
        Assert.Single(All("HighlightDay"));
        Do("point Ground", "wait 0.02");
        Assert.Empty(All("Highlight"));
        Do("point FarmDoor");
        Assert.Single(All("HighlightDay"));
        Do("point Ground", "key G");
        // Both creatures are kept from moving so the highlight's x position can tell them apart.
        Spawn(stock.bougnouxNeutral, new Vector3(3, 0, 3)).GetComponent<BougnouxScript>().canMove = false;
        Spawn(stock.bougnouxHeal, new Vector3(-3, 0, 3)).GetComponent<BougnouxScript>().canMove = false;
        Do("wait 0.1", "point Bougnoux");
        Assert.NotEmpty(All("HighlightNight"));
        Do("point Heal", "wait 0.02");
        // Pointing at the heal creature must leave only highlights at its x of -3.
        Assert.All(All("HighlightNight"), h => Assert.Equal(-3, h.transform.position.x));
        Do("point Ground", "wait 0.02");
        Assert.Empty(All("Highlight"));
    }

    [Fact]
    public void CloudsDriftFromTheStartAndVanishAtTheEnd()
    {
        Load();
        Do("wait 2.1");
        GameObject cloud = All("Cloud(Clone)").Single();
        // A cloud's x scale lies between 2 and 4 while its y scale is exactly 2.
        Assert.InRange(cloud.transform.localScale.x, 2, 4);
        Assert.Equal(2, cloud.transform.localScale.y);
        float x = cloud.transform.position.x;
        Do("wait 1");
        Assert.True(cloud.transform.position.x < x);
        // Up to 40 seconds for this cloud to vanish, by which time more than one cloud must exist.
        Until(() => cloud == null, 40);
        Assert.True(All("Cloud(Clone)").Length > 1);
    }

    [Fact]
    public void TheGateOpensWhileTheAvatarStandsInIt()
    {
        Load();
        Animator gate = Object.FindObjectsOfType<OpenPortillons>().Single().AnimDoor;
        // Moving 0.9 seconds along +z puts the avatar inside the gate; one more second takes it
        // out.
        Do("move 0 1 0.9");
        Assert.True(gate.GetBool("PlayerIn"));
        Do("move 0 1 1");
        Assert.False(gate.GetBool("PlayerIn"));
    }

    [Fact]
    public void TheLifeBarFacesTheCamera()
    {
        Load();
        controller.changeLifePoint(-10);
        Do("wait 0.02");
        Assert.True((controller.lifebarObj.transform.forward - main.camera.transform.forward).magnitude < 0.01f);
    }
}
