// The host's scenes and prefabs, built in code with only the objects, components and inspector
// values that the scripts use, as the engine's scene and prefab assets hold them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
    static GameObject music, mouseDrag, reset, blockSound, healSound, zoneSound, coinEffect, particles, antivirusHeal, antivirus, wandCollider, wandLine;
    static readonly Sprite rechts = new Sprite { name = "rechts" }, links = new Sprite { name = "links" }, bouncy = new Sprite { name = "BouncyBall" };

    static void Prefabs()
    {
        music = GameObject.Asset("Sound");
        music.AddComponent<AudioSource>().playOnAwake = false;
        Add<Sound>(music, s => { s.sounds = new[] { new AudioClip { name = "Musik_1" }, new AudioClip { name = "Musik_2" } }; s.time = new[] { 12f, 10f }; });

        GameObject popup = GameObject.Asset("Popup");
        Add<Popup>(popup);
        popup.AddComponent<Animator>().events["Close"] = "delete";
        Obj("Text", popup).AddComponent<Text>();
        Resources.Register("Popup", popup);

        mouseDrag = GameObject.Asset("MouseDrag");
        mouseDrag.AddComponent<LineRenderer>();
        Add<MouseDrag>(mouseDrag);
        reset = GameObject.Asset("Reset");
        blockSound = Effect("BlockSound", 1f);
        healSound = Effect("HealSound", 1f);
        zoneSound = Effect("ZoneSound", 1f);
        coinEffect = Effect("CoinEffect", 0.5f);
        particles = Effect("Particles", 1f);
        antivirusHeal = Ball("AntivirusHeal");
        Add<AntivirusHeal>(antivirusHeal);
        antivirus = Ball("Antivirus");
        Add<Antivirus>(antivirus);
        wandCollider = GameObject.Asset("WandCollider");
        wandCollider.AddComponent<BoxCollider2D>();
        wandLine = GameObject.Asset("WandLine");
        wandLine.AddComponent<TrailRenderer>();
    }

    static GameObject Effect(string name, float time)
    {
        GameObject effect = GameObject.Asset(name);
        effect.AddComponent<AudioSource>();
        Add<Destroy>(effect, d => d.time = time);
        return effect;
    }

    static GameObject Ball(string name)
    {
        GameObject ball = GameObject.Asset(name);
        ball.tag = "AntiVirus";
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<Rigidbody2D>();
        return ball;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>Adds a component with the inspector's defaults ("" and empty arrays), then its values.</summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
            if (f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        set?.Invoke(c);
        return c;
    }

    static Button Btn(string name, UnityAction click, GameObject parent = null, bool interactable = true)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        button.interactable = interactable;
        return button;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static void MainMenu()
    {
        GameObject manager = Obj("MenuManager");
        Add<MainMenuManager>(manager, m => m.sound = music);
        ButtonManager buttons = Add<ButtonManager>(manager);
        Btn("btn_Play", buttons.btn_Play);
        Btn("btn_Shop", buttons.btn_Shop);
        Btn("btn_Help", buttons.btn_Help);
        Btn("btn_SoundOff", buttons.btn_SoundOff);
        Btn("btn_SoundOn", buttons.btn_SoundOn);
    }

    static void Play()
    {
        StageManager stages = Add<StageManager>(Obj("StageManager"), s => s.levelanzahl = new[] { 2, 1 });
        stages.buttons = new[] { 1, 2 }.Select(i =>
        {
            GameObject b = Btn("btn_Stage (" + i + ")", () => stages.btn_Stage(i)).gameObject;
            Txt("txt_Stage", b, "Stage " + i);
            Txt("txt_Level", b, "Level");
            Txt("txt_Fortschritt", b);
            return b;
        }).ToArray();
        Btn("btn_Back", stages.btn_LoadMainMenu);
    }

    static void MenuStage(int levels, bool firstOpen)
    {
        LevelStarter starter = Add<LevelStarter>(Obj("LevelStarter"), l => l.levelAnzahlPublic = levels);
        for (int i = 1; i <= levels; i++)
        {
            int level = i;
            Btn("btn_Level (" + i + ")", () => starter.btn_LevelStart(level), null, firstOpen && i == 1);
        }
        Btn("btn_StageAuswahl", starter.btn_LoadStageAuswahl);
        Btn("btn_MainMenu", starter.btn_MainMenu);
    }

    static void ShopScene()
    {
        GameObject canvas = Obj("Canvas");
        GameObject manager = Obj("#Manager");
        Shop shop = Add<Shop>(manager, s => { s.kostenFarbe = 1; s.kostenSprungkraft = 1; s.kostenSpur = 1; s.rechts = rechts; s.links = links; });
        ButtonManager buttons = Add<ButtonManager>(manager);
        shop.anzeige_Coins = Txt("txt_Coins", canvas);
        shop.anim_coins = Obj("anim_Coins", canvas).AddComponent<Animator>();
        GameObject vorschau = Obj("img_Farbe", canvas);
        vorschau.AddComponent<Image>();
        shop.anim_Farbe = vorschau.AddComponent<Animator>();
        shop.toggle_Farbe = Obj("toggle_Farbe", canvas, active: false);
        shop.toggle_Sprungkraft = Obj("toggle_Sprungkraft", canvas, active: false);
        shop.toggle_Spur = Obj("toggle_Spur", canvas, active: false);
        shop.btn_Farbe = Btn("btn_BuyFarbe", shop.btn_BuyFarbe, canvas);
        shop.btn_Sprungkraft = Btn("btn_BuySprungkraft", shop.btn_BuySprungkraft, canvas);
        shop.btn_Spur = Btn("btn_BuySpur", shop.btn_BuySpur, canvas);
        Btn("btn_AcceptFarbe", shop.btn_AcceptFarbe, shop.toggle_Farbe);
        Btn("btn_AcceptSprungkraft", shop.btn_AcceptSprungkraft, shop.toggle_Sprungkraft);
        Btn("btn_AcceptSpur", shop.btn_AcceptSpur, shop.toggle_Spur);
        shop.anzeiger_Sprungkraft = Obj("img_Sprungkraft", shop.toggle_Sprungkraft).AddComponent<Image>();
        shop.anzeiger_Spur = Obj("img_Spur", shop.toggle_Spur).AddComponent<Image>();
        shop.rgb = new[] { "R", "G", "B" }.Select(c => Obj("input_" + c, shop.toggle_Farbe).AddComponent<InputField>()).ToArray();
        Btn("btn_SetFarbe", buttons.setFarbe, shop.toggle_Farbe);
        Btn("btn_Back", shop.btn_Back, canvas);
    }

    static void Help()
    {
        GameObject text = Obj("Text");
        text.AddComponent<TextMesh>();
        Add<TextFlow>(text, t => { t.textToWrite = "Ziehe den Ball zurueck und lass ihn los. Triff alle Bloecke!"; t.speed = 0.05f; });
        SceneLoader loader = Add<SceneLoader>(Obj("SceneLoader"));
        Btn("btn_Back", () => loader.btn_Clicked("MainMenu"));
    }
}
