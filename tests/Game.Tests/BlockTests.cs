using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BlockTests
{
    [Fact]
    public void BlockCountsItsTouchesThenTurnsGrayAndIgnoresMoreHits()
    {
        Engine.Reset();
        Shop.farbe = Color.white;
        GameObject block = new GameObject("Block") { tag = "Block" };
        block.AddComponent<SpriteRenderer>();
        Block script = block.AddComponent<Block>();
        script.maxTouches = 2;
        script.sound = GameObject.Asset("Sound");
        GameObject ball = new GameObject("Player") { tag = "Player" };
        ball.SetActive(false);
        Player player = ball.AddComponent<Player>();
        player.needTouch = 5;
        Engine.PlayFrame(1 / 60f);

        for (int i = 0; i < 3; i++)
            block.SendMessage("OnCollisionEnter2D", new Collision2D(ball));

        // maxTouches is 2, so of the three hits only two count: needTouch goes from 5 to 3, not 2.
        Assert.Equal(3, player.needTouch);
        Assert.Equal(Color.gray, block.GetComponent<SpriteRenderer>().color);
    }
}
