/*
 * Plays level 1_1 through Run's text commands and checks each level element by what it does to the
 * ball, the music and the clones it spawns. Positions that depend on frame time are compared with
 * VectorClose, and the teleporter's chance with a range.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ElementTests
{
    [Fact]
    public void GravityZonesSwitchTheBallsGravityAndTheMusicsPitch()
    {
        Run.Start();
        Run.Level1_1();
        Rigidbody2D rb = Run.Get<Rigidbody2D>("Player");
        AudioSource music = Run.Get<AudioSource>("Sound(Clone)");
        Run.Do("enter Player Gravity");
        // A Gravity zone takes gravity to 0 and slows the music to pitch 0.8.
        Assert.Equal((0f, 0.8f), (rb.gravityScale, music.pitch));
        // Each pass through GravityUmkehr flips the sign of the gravity scale: -1, 1, -1.
        Run.Do("enter Player GravityUmkehr");
        Assert.Equal(-1f, rb.gravityScale);
        Run.Do("enter Player GravityUmkehr");
        Assert.Equal(1f, rb.gravityScale);
        Run.Do("enter Player GravityUmkehr");
        Assert.Equal(-1f, rb.gravityScale);
        // After two more Gravity passes, gravity and pitch are both back at 1, even though gravity
        // was last reversed to -1.
        Run.Do("enter Player Gravity", "enter Player Gravity");
        Assert.Equal((1f, 1f), (rb.gravityScale, music.pitch));
        // Each of the six zone entries spawns one particle effect and one zone sound.
        Assert.Equal(6, Run.Count("Particles(Clone)"));
        Assert.Equal(6, Run.Count("ZoneSound(Clone)"));
    }

    [Fact]
    public void TeleporterMovesTheBallAlwaysAndAnAntivirusAboutHalfTheTime()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("enter Player Teleporter1");
        Assert.Equal(new Vector3(6, -2), GameObject.Find("Player").transform.position);
        Assert.True(Run.Get<AudioSource>("ZoneSound(Clone)").isPlaying);
        Run.Do("wait 1");
        Transform shot = GameObject.Find("AntivirusHeal(Clone)").transform;
        int moved = 0;
        for (int i = 0; i < 60; i++)
        {
            shot.position = Vector3.zero;
            Run.Do("enter AntivirusHeal(Clone) Teleporter2");
            if (shot.position == new Vector3(-3, 3)) moved++;
        }
        // Sixty tries at about even odds should give near 30 moves; the range 10 to 50 keeps
        // chance from failing the test.
        Assert.InRange(moved, 10, 50);
    }

    [Fact]
    public void SplitterMakesTwoBallsAcrossTheDirectionThatEachHitBlocks()
    {
        Run.Start();
        Run.Level1_1();
        // Dragging from (0, 0) to (-3, -4) throws the ball towards (3, 4), at (3, 4) * 100 * 0.02
        // = (6, 8).
        Run.Do("press Player 0 0", "release -3 -4", "enter Player Splitter", "wait 0.1");
        GameObject[] balls = GameObject.All().Where(g => g.name == "Player(Clone)").ToArray();
        Assert.Equal(2, balls.Length);
        Assert.Null(GameObject.Find("Splitter"));
        Assert.Null(GameObject.Find("Player"));
        // The clones lie 0.5 either side of the flight line: (-0.4, 0.3) is half of (-0.8, 0.6),
        // which is square to the direction (0.6, 0.8).
        Assert.Equal(new Vector3(-0.4f, 0.3f), balls[0].transform.position);
        Assert.Equal(new Vector3(0.4f, -0.3f), balls[1].transform.position);
        Assert.All(balls, b => Assert.Equal(new Vector3(6, 8), (Vector3)b.GetComponent<Rigidbody2D>().velocity));
        // Each clone counts its own touches: a hit on Block2 lowers only the hitting ball's count,
        // from 3 to 2.
        GameObject.Find("Block2").SendMessage("OnCollisionEnter2D", new Collision2D(balls[1]));
        Assert.Equal(2, balls[1].GetComponent<Player>().needTouch);
        Assert.Equal(3, balls[0].GetComponent<Player>().needTouch);
    }

    [Fact]
    public void ShooterFiresFromTheBarrelUntilTheBallHitsItForGood()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("wait 1.1");
        GameObject shot = GameObject.Find("AntivirusHeal(Clone)");
        Assert.Equal(new Vector3(-3.5f, 0), shot.transform.position);
        Assert.True(shot.GetComponent<Rigidbody2D>().velocity.x > 0);
        Run.Do("hit AntivirusHeal(Clone) Shooter", "hit Player Shooter", "wait 5");
        // After the ball's hit the shooter grays out, and the single shot counted shows it fired
        // nothing in the five seconds after.
        Assert.Equal(1, Run.Count("AntivirusHeal(Clone)"));
        Assert.Equal(Color.gray, Run.Get<SpriteRenderer>("Shooter").color);
        Run.Do("enter AntivirusHeal(Clone) Restart");
        Assert.False(shot);
    }

    [Fact]
    public void HealBallHealsOnlyABlockThatWasHit()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("wait 1.1", "hit AntivirusHeal(Clone) Block1");
        Assert.Equal(0, Run.Count("HealSound(Clone)"));
        Run.Do("hit Player Block1", "hit AntivirusHeal(Clone) Block1");
        // One hit takes Block1 from 2 touches to 1, and the heal gives both back: 2 left on the
        // block, 3 needed by the ball.
        Assert.Equal(2, Run.Get<Block>("Block1").touchesLeft);
        Assert.Equal(3, Run.Get<Player>("Player").needTouch);
        Assert.Equal(1, Run.Count("HealSound(Clone)"));
        Run.Do("hit Player Block1", "hit Player Block1", "hit AntivirusHeal(Clone) Block1");
        // Even a finished, gray block is set back to 2 touches and white by a heal.
        Assert.Equal(2, Run.Get<Block>("Block1").touchesLeft);
        Assert.Equal(Color.white, Run.Get<SpriteRenderer>("Block1").color);
    }

    [Fact]
    public void ShooterOfLevelTwoFiresPlainAntivirusThatARestartZoneRemoves()
    {
        Run.Start();
        PlayerPrefs.SetInt("Stage 1:1", 1);
        // Level 1_2 opens only with Stage 1:1 saved; its shooter fires plain Antivirus shots, and
        // one entering Restart does not reload the level.
        Run.Do("click btn_Play", "click btn_Stage (1)", "click btn_Level (2)", "wait 1.1", "enter Antivirus(Clone) Restart");
        Assert.Equal("1_2", Run.Scene);
        Run.Do("wait 0.1");
        Assert.Equal(0, Run.Count("Antivirus(Clone)"));
    }

    [Fact]
    public void MovingBlockGoesThroughItsPositionsAndBackAndStandsStillWhenPaused()
    {
        Run.Start();
        Run.Level1_1();
        Transform block = GameObject.Find("MovingBlock").transform;
        VectorClose close = new VectorClose();
        Run.Do("wait 2");
        // Read within 0.05: (2, 5) after 2 s, unchanged across a 1 s pause, (3, 7) after 3 s more,
        // and (0, 5) after another 3.6 s.
        Assert.Equal(new Vector3(2, 5), block.position, close);
        Run.Do("click btn_Pause", "wait 1");
        Assert.Equal(new Vector3(2, 5), block.position, close);
        Run.Do("click btn_Play", "wait 3");
        Assert.Equal(new Vector3(3, 7), block.position, close);
        Run.Do("wait 3.6");
        Assert.Equal(new Vector3(0, 5), block.position, close);
    }

    [Fact]
    public void DrawingOnTheWandLaysCollidersUntilTheMouseLeavesOrTheBallIsPressed()
    {
        Run.Start();
        Run.Level1_1();
        Shop.farbe = new Color(0, 1, 0);
        Run.Do("press Wand 1 1", "drag 2 1", "drag 3 1");
        // Each drag step lays one collider: the drags to (2, 1) and (3, 1) make two.
        Assert.Equal(2, Run.Count("WandCollider(Clone)"));
        Assert.Equal(new Vector3(3, 1, 8), GameObject.Find("WandLine(Clone)").transform.position);
        Assert.Equal(Shop.farbe, Run.Get<TrailRenderer>("WandLine(Clone)").startColor);
        Run.Do("leave", "drag 4 1");
        Assert.Equal(2, Run.Count("WandCollider(Clone)"));
        Run.Start();
        Run.Level1_1();
        Run.Do("press Player 0 0", "release 0 0", "press Wand 1 1", "drag 2 1");
        Assert.Equal(0, Run.Count("WandCollider(Clone)"));
    }

    [Fact]
    public void BackgroundMovesOneWayAndTurnsWithinItsInterval()
    {
        Run.Start();
        Run.Level1_1();
        Transform bg = GameObject.Find("Hintergrund").transform;
        Vector3 before = bg.position;
        Run.Do("wait 0.5");
        Vector3 way = bg.position - before;
        // 0.1 in half a second means the background moves at 0.2 per second, along one axis only.
        Assert.Equal(0.1f, way.magnitude, 2);
        Assert.True(way.x == 0 || way.y == 0);
        bool turned = false;
        for (int i = 0; i < 11; i++)
        {
            before = bg.position;
            Run.Do("wait 0.5");
            turned |= (bg.position - before).normalized != way.normalized;
        }
        Assert.True(turned);
    }

    [Fact]
    public void WallPlaysItsSoundWhenTheBallHitsOrPassesIt()
    {
        Run.Start();
        Run.Level1_1();
        Run.Do("hit Player Wall", "enter Player Wall");
        Assert.Equal(2, Run.Count("BlockSound(Clone)"));
    }

    class VectorClose : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.05f;
        /// <summary>
        /// Every vector gets the same hash, since vectors within 0.05 count as equal and so must
        /// not hash apart.
        /// </summary>
        public int GetHashCode(Vector3 v) => 0;
    }
}
