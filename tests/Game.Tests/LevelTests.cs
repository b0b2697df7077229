/*
 * Drives levels through Run's commands to check the throw and its speed limit, how finishing a
 * level adds coins, saves progress and loads the next scene, and how restart, pause, the tutorial
 * and the shop's colour, jump power and trail options act in play.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void ThrowGoesOppositeToTheDragWithTheAimLineFromBallToMouseAndOnlyOnce()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("press Player 0 0", "drag -2 -1");
        LineRenderer aim = Run.Get<LineRenderer>("MouseDrag(Clone)");
        // The aim line runs from the ball at (0, 0) to the mouse at (-2, -1).
        Assert.Equal(Vector3.zero, aim.GetPosition(0));
        Assert.Equal(new Vector3(-2, -1), aim.GetPosition(1));
        Run.Do("release -2 -1");
        Rigidbody2D rb = Run.Get<Rigidbody2D>("Player");
        Assert.False(rb.isKinematic);
        // The throw goes against the drag, scaled by 100 and 0.02: (2, 1) * 2 = (4, 2).
        Assert.Equal(new Vector3(2, 1) * 100 * 0.02f, (Vector3)rb.velocity);
        Run.Do("press Player 0 0", "release -50 0");
        // A second throw is ignored: the velocity stays (4, 2) and no second aim line appears.
        Assert.Equal(new Vector3(4, 2), (Vector3)rb.velocity);
        Assert.Equal(1, Run.Count("MouseDrag(Clone)"));
    }

    [Fact]
    public void SpeedIsHeldAtMostEighty()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("press Player 0 0", "release -300 -400");
        // Releasing at (-300, -400) would give (600, 800), of length 1000, which is cut back to
        // 80.
        Assert.Equal(80f, ((Vector3)Run.Get<Rigidbody2D>("Player").velocity).magnitude, 3);
    }

    [Fact]
    public void LastNeededTouchAddsTheCoinsSavesTheLevelAndLoadsTheNextOnce()
    {
        Run.Start();
        Run.Level1_1();
        Player player = Run.Get<Player>("Player");
        // Block1 takes two touches, so the third hit is ignored and the count goes from 3 to 1.
        Run.Do("enter Player Coin", "hit Player Block1", "hit Player Block1", "hit Player Block1");
        Assert.Equal(1, player.needTouch);
        Assert.Equal(Color.gray, Run.Get<SpriteRenderer>("Block1").color);
        Assert.Equal(0, Shop.coins);
        GameObject.Find("Block2").SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        // touched is called once more after the last hit; the coins must still rise only to 1 and
        // stay 1 after the scene load.
        player.touched();
        Assert.Equal(1, Shop.coins);
        Run.Do("wait 0.1");
        Assert.Equal("1_2", Run.Scene);
        // Progress is saved as 1 under the key Stage 1:1, stage first, then level.
        Assert.Equal(1, PlayerPrefs.GetInt("Stage 1:1"));
        Assert.Equal(1, Shop.coins);
        Run.Do("click btn_Menu", "click btn_Play");
        Assert.Equal("1/2", Run.Progress(1));
    }

    [Fact]
    public void TheSceneAfterTheLastLevelIsTheMainMenu()
    {
        Run.Start();
        PlayerPrefs.SetInt("Stage 1:1", 1);
        PlayerPrefs.SetInt("Stage 1:2", 1);
        // Level 2_1 is the last, so finishing it leads to MainMenu and still saves Stage 2:1.
        Run.Do("click btn_Play", "click btn_Stage (2)", "click btn_Level (1)", "hit Player Block1", "hit Player Block2");
        Assert.Equal("MainMenu", Run.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage 2:1"));
    }

    [Fact]
    public void CollectedCoinLeavesItsEffectThatGoesAfterItsTime()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("enter Player Coin");
        Assert.Null(GameObject.Find("Coin"));
        // The effect appears where the coin was and is gone within 0.6 s.
        Assert.Equal(new Vector3(3, 2), GameObject.Find("CoinEffect(Clone)").transform.position);
        Run.Do("wait 0.6");
        Assert.Null(GameObject.Find("CoinEffect(Clone)"));
    }

    [Theory]
    [InlineData("enter Player Restart")]
    [InlineData("click btn_Restart")]
    public void RestartReloadsTheLevelAndTheCoinsOfThatTryAreLost(string restart)
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("enter Player Coin", restart);
        Assert.Equal("1_1", Run.Scene);
        Assert.NotNull(GameObject.Find("Coin"));
        // These three hits finish the level, yet no coin is added, as the coin taken before the
        // restart is lost.
        Run.Do("hit Player Block1", "hit Player Block1", "hit Player Block2");
        Assert.Equal(0, Shop.coins);
    }

    [Fact]
    public void PauseStopsWhatMovesByDeltaTimeAndPlayMenuAndRestartGoOn()
    {
        Run.Start();
        Run.Level1_1();
        Transform hintergrund = GameObject.Find("Hintergrund").transform;
        Run.Do("click btn_Pause");
        Vector3 position = hintergrund.position;
        Run.Do("wait 1");
        // Pause sets timeScale to 0, so the background, moved by deltaTime, stands still.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(position, hintergrund.position);
        Run.Do("click btn_Play", "wait 1");
        Assert.NotEqual(position, hintergrund.position);
        Run.Do("click btn_Menu");
        Assert.Equal("MainMenu", Run.Scene);
        Run.Level1_1();
        // Restart from the pause menu must let time run again, so the background has moved after 1
        // s.
        Run.Do("click btn_Pause", "click btn_Restart", "wait 1");
        Assert.NotEqual(Vector3.zero, GameObject.Find("Hintergrund").transform.position);
        Run.Do("click btn_Pause", "click btn_Menu");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TutorialPlaysItsMovieAndLevelsWithoutOneHaveNoButton()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("click btn_Tutorial");
        Assert.Equal("tutorial_1.mp4", Handheld.playedMovie);
        Run.Do("hit Player Block1", "hit Player Block1", "hit Player Block2");
        Assert.Equal("1_2", Run.Scene);
        Assert.Null(GameObject.Find("btn_Tutorial"));
    }

    [Fact]
    public void ChosenColourAndJumpPowerChangeTheBallAndDoneBlocks()
    {
        Run.Start();
        PlayerPrefs.SetInt("Farbe", 1);
        Run.Do("click btn_Shop");
        Shop.farbe = new Color(0, 0, 1);
        Shop.sprungkraftAktiviert = true;
        Run.Do("click btn_Back");
        Run.Level1_1();
        Assert.Equal(Shop.farbe, Run.Get<SpriteRenderer>("Player").color);
        Assert.Equal(Shop.farbe, Run.Get<Light>("Light").color);
        // Jump power lifts the ball's bounciness to 1.1; the restart below without it gives 0.8.
        Assert.Equal(1.1f, Run.Get<CircleCollider2D>("Player").sharedMaterial.bounciness);
        Assert.Equal("BouncyBall", Run.Get<SpriteRenderer>("Player").sprite.name);
        Run.Do("hit Player Block2");
        // Block2, done after its one touch, takes the chosen colour.
        Assert.Equal(Shop.farbe, Run.Get<SpriteRenderer>("Block2").color);
        Shop.sprungkraftAktiviert = false;
        Run.Do("click btn_Restart", "wait 0.1");
        Assert.Equal(0.8f, Run.Get<CircleCollider2D>("Player").sharedMaterial.bounciness);
    }

    [Fact]
    public void TrailKeepsTheThrowsAimLineGrayAcrossOneRestartOnly()
    {
        Run.Start();
        Run.Level1_1();
        Shop.spurAktiviert = true;
        Run.Do("press Player 0 0", "release -1 -1", "click btn_Restart", "wait 0.1");
        LineRenderer aim = Run.Get<LineRenderer>("MouseDrag(Clone)");
        // With the trail option the last aim line stays, turned gray, through the first restart
        // and is gone after the second.
        Assert.Equal(Color.gray, aim.startColor);
        Run.Do("click btn_Restart", "wait 0.1");
        Assert.False(aim);
        Run.Do("press Player 0 0", "release -1 -1", "hit Player Block1", "hit Player Block1", "hit Player Block2");
        Assert.Equal("1_2", Run.Scene);
        Assert.Null(GameObject.Find("MouseDrag(Clone)"));
    }
}
