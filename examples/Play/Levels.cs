// The host's level scenes 1_1, 1_2 and 2_1 with their level elements, built in code.
using System.Linq;
using UnityEngine;

public static partial class Host
{
    static void Level1_1()
    {
        Level("tutorial_1", 2, 1);
        Shooter(antivirusHeal);
        GameObject gravity = Obj("Gravity", null, 2, 2);
        gravity.AddComponent<BoxCollider2D>();
        Add<GravityChanger>(gravity, g => { g.particel = particles; g.sound = zoneSound; });
        GameObject umkehr = Obj("GravityUmkehr", null, 2, -2);
        umkehr.AddComponent<BoxCollider2D>();
        Add<GravityChanger>(umkehr, g => { g.particel = particles; g.sound = zoneSound; g.umkehrer = true; });
        Teleporter one = Add<Teleporter>(Obj("Teleporter1", null, -3, 3), t => t.sound = zoneSound);
        Teleporter two = Add<Teleporter>(Obj("Teleporter2", null, 6, -2), t => t.sound = zoneSound);
        one.ende = two.gameObject;
        two.ende = one.gameObject;
        one.gameObject.AddComponent<BoxCollider2D>();
        two.gameObject.AddComponent<BoxCollider2D>();
        GameObject splitter = Obj("Splitter", null, 1, 3);
        splitter.AddComponent<BoxCollider2D>();
        Add<Splitter>(splitter, s => s.abstand = 0.5f);
        GameObject moving = Obj("MovingBlock", null, 0, 5);
        moving.AddComponent<BoxCollider2D>();
        moving.AddComponent<SpriteRenderer>();
        Add<BlockMovement>(moving, m => { m.speed = 1f; m.positionen = new[] { new Vector3(3, 5), new Vector3(3, 7) }; });
        GameObject wand = Obj("Wand", null, 0, -3);
        wand.AddComponent<BoxCollider2D>();
        Add<WandZeichnen>(wand, w => { w.colliderObject = wandCollider; w.lineObject = wandLine; });
        Add<HintergrundEffect1>(Obj("Hintergrund"), h => { h.richtungswechselIntervall = new Vector2(2, 5); h.speed = 0.2f; });
        GameObject wall = Obj("Wall", null, 8, 0);
        wall.AddComponent<BoxCollider2D>();
        Add<HitSound>(wall, h => h.sound = blockSound);
    }

    static void Level1_2()
    {
        Level("", 1);
        Shooter(antivirus);
    }

    static void Level2_1() => Level("", 1, 1);

    /// <summary>What every level has: camera, level change, buttons, the ball, blocks, a coin and a Restart zone.</summary>
    static void Level(string tutorialPath, params int[] touches)
    {
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject wechsel = Obj("bg_LevelWechsel");
        LevelManager manager = Add<LevelManager>(wechsel, l => l.tutorialPath = tutorialPath);
        Animator anim = wechsel.AddComponent<Animator>();
        anim.events["restart"] = "restartLevelLoad";
        anim.events["nextLevel"] = "nextLevelLoad";

        GameObject canvas = Obj("Canvas");
        ButtonManager buttons = Add<ButtonManager>(canvas);
        Btn("btn_Pause", buttons.btn_Pause_Clicked, canvas);
        Btn("btn_Play", buttons.btn_Play_Clicked, canvas);
        Btn("btn_Restart", buttons.btn_Restart_Clicked, canvas);
        Btn("btn_Menu", buttons.btn_Menu_Clicked, canvas);
        Btn("btn_Tutorial", manager.startTutorial, canvas);

        GameObject ball = Obj("Player", tag: "Player");
        Add<Player>(ball, p => { p.needTouch = touches.Sum(); p.force = 100; p.objectMouseDrag = mouseDrag; p.reset = reset; p.bouncyPlayer = bouncy; });
        ball.AddComponent<Rigidbody2D>().isKinematic = true;
        ball.AddComponent<CircleCollider2D>().sharedMaterial = new PhysicsMaterial2D { name = "Ball" };
        ball.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Ball" };
        Obj("Light", ball).AddComponent<Light>();

        for (int i = 0; i < touches.Length; i++)
        {
            GameObject block = Obj("Block" + (i + 1), null, 5, 2 * i, "Block");
            Add<Block>(block, b => { b.maxTouches = touches[i]; b.sound = blockSound; b.healSound = healSound; });
            block.AddComponent<SpriteRenderer>();
            block.AddComponent<BoxCollider2D>();
        }
        GameObject coin = Obj("Coin", null, 3, 2, "Coin");
        Add<Coin>(coin, c => c.coin = coinEffect);
        coin.AddComponent<Animator>();
        coin.AddComponent<CircleCollider2D>();
        Obj("Restart", null, 0, -10, "Restart").AddComponent<BoxCollider2D>();
    }

    static void Shooter(GameObject shot)
    {
        GameObject shooter = Obj("Shooter", null, -4, 0);
        shooter.AddComponent<BoxCollider2D>();
        shooter.AddComponent<SpriteRenderer>();
        GameObject kanone = Obj("Kanone", shooter);
        Add<Shooter>(shooter, s =>
        {
            s.speed = 20; s.intervall = 2; s.startTime = 1; s.kanone = kanone; s.antiVirus = shot; s.sound = blockSound;
            s.kanoneRichtung = new[] { Obj("Richtung1", kanone, 0.5f, 0), Obj("Richtung2", kanone, 1, 0) };
        });
    }
}
