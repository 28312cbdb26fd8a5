using System.Linq;
using UnityEngine;
using Xunit;
using static Farm;

public class AvatarTests
{
    [Fact]
    public void MenusStartTheFarmGoBackPauseAndQuit()
    {
        Program.Start();
        // Unity's overloaded == also treats a destroyed object as null, which Assert.Null would
        // not.
        Assert.True(MainScript.m_MainScript == null);
        Do("button play", "key Escape");
        Assert.NotNull(main);
        Assert.True(All("Pause").Single().activeInHierarchy);
        Do("button menu");
        Assert.Empty(Object.FindObjectsOfType<MainScript>());
        Assert.Single(Object.FindObjectsOfType<MainMenu>());
        Do("button quit");
        Assert.True(Application.quitRequested);
        // The flag is static, so it is reset here or it would carry into the next test.
        Application.quitRequested = false;
    }

    [Fact]
    public void AxesMoveTheAvatarAndTurnItsMesh()
    {
        Load();
        Do("move 1 0 1");
        Assert.InRange(avatar.transform.position.x, 4.5f, 5.5f);
        Assert.True((main.meshAvatar.transform.forward - Vector3.right).magnitude < 0.01f);
        Assert.Equal(("Run 0", true), (controller.animator.state, controller.animator.GetBool("MoveButtonDown")));
        Do("wait 0.5");
        Assert.Equal(("Idle", false), (controller.animator.state, controller.animator.GetBool("MoveButtonDown")));
        Assert.InRange(avatar.transform.position.x, 5f, 6f);
    }

    [Fact]
    public void LifeChangesShowTheBarCapAtMaxAndEndInDefeat()
    {
        Load();
        controller.changeLifePoint(-30);
        Assert.Equal(70, controller.actualLife);
        Assert.True(controller.lifebarObj.activeSelf);
        // 70 of 100 life fills the bar to 0.7, checked to three decimals.
        Assert.Equal(0.7f, controller.lifeBar.fillAmount, 3);
        Do("wait 0.5");
        Assert.False(controller.lifebarObj.activeSelf);
        // 70 + 50 would be 120; the life is capped at 100.
        controller.changeLifePoint(50);
        Assert.Equal(100, controller.actualLife);
        // This leaves 1 life, not yet a defeat; the next point lost reaches 0.
        controller.changeLifePoint(-99);
        Assert.False(main.defeatMenu.activeSelf);
        controller.changeLifePoint(-1);
        Assert.True(main.defeatMenu.activeSelf);
    }
}
