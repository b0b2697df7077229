/*
 * Shop scene controller and game-wide progress store. Its static fields hold the coins, purchases,
 * activation switches and chosen colour that Player, Block, MouseDrag and LevelManager read. A
 * purchase checks the balance, unlocks the item's toggle, pays and saves to PlayerPrefs. It then
 * refreshes the display, which reloads from PlayerPrefs. Only the coins, the two counters and the
 * three purchase flags are saved. The activation switches and farbe live only in the statics for
 * the running session.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop : MonoBehaviour
{
    public static int coins=0;
    public static int blocksInfected=0;
    public static int coinsCollected=0;

    public static bool farbeGekauft=false;
    public static bool sprungkraftGekauft=false;
    public static bool sprungkraftAktiviert=false;
    public static bool spurGekauft=false;
    public static bool spurAktiviert = false;

    /// <summary>
    /// White counts as no colour chosen, and Block then falls back to gray.
    /// </summary>
    public static Color farbe=Color.white;

    public Animator anim_coins;
    public Animator anim_Farbe;
    public int kostenFarbe;
    public int kostenSprungkraft;
    public int kostenSpur;
    public GameObject toggle_Farbe;
    public GameObject toggle_Sprungkraft;
    public GameObject toggle_Spur;

    public Button btn_Farbe;
    public Button btn_Sprungkraft;
    public Button btn_Spur;

    public Sprite rechts;
    public Sprite links;
    
    public Image anzeiger_Sprungkraft;
    public Image anzeiger_Spur;

    public Text anzeige_Coins;

    public InputField[] rgb;
    // Start is called before the first frame update
    void Start()
    {
        aktualisieren();
    }
    public void btn_Back()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void btn_BuyFarbe()
    {
        // An equal balance is enough, e.g. 50 coins buy a 50-coin item and leave 0.
        if (coins >= kostenFarbe)
        {
            showFarbe();                
            farbeGekauft = true;
            // bezahlen must save before aktualisieren runs, because aktualisieren reloads coins
            // from PlayerPrefs and would otherwise restore the old balance.
            bezahlen(kostenFarbe);
            save();
            aktualisieren();
        }
        else
        {
            Popup.show("Nicht genügend Viren!");
        }
    }

    public void btn_BuySprungkraft()
    {
        if (coins >= kostenSprungkraft)
        {
            showSprungkraft();
            sprungkraftGekauft = true;
            bezahlen(kostenSprungkraft);
            save();
            aktualisieren();
        }
        else
        {
            Popup.show("Nicht genügend Viren!");
        }
    }

    public void btn_BuySpur()
    {
        if (coins >= kostenSpur)
        {
            showSpur();
            spurGekauft = true;
            bezahlen(kostenSpur);
            save();
            aktualisieren();
        }
        else
        {
            Popup.show("Nicht genügend Viren!");
        }
    }

    public void btn_AcceptFarbe()
    {
        // Only starts the colour panel animation, while farbeSetzen sets the colour itself.
        anim_Farbe.SetTrigger("ChangeColor");
    }

    public void btn_AcceptSprungkraft()
    {
        // Flips the session switch and shows the right sprite for on and the left sprite for off.
        // The switch is not saved.
        if (sprungkraftAktiviert)
        {
            sprungkraftAktiviert = false;
            anzeiger_Sprungkraft.sprite = links;
        }
        else
        {
            sprungkraftAktiviert = true;
            anzeiger_Sprungkraft.sprite = rechts;
        }

    }

    public void btn_AcceptSpur()
    {
        if (spurAktiviert)
        {
            spurAktiviert = false;
            anzeiger_Spur.sprite = links;
        }
        else
        {
            spurAktiviert = true;
            anzeiger_Spur.sprite = rechts;
        }
    }

    /// <summary>
    /// Static so Player can deposit without a Shop instance. It saves at once so the new balance is
    /// in PlayerPrefs right away.
    /// </summary>
    public static void addCoins(int coins)
    {
        Shop.coins += coins;
        save();
    }
    public void farbeSetzen()
    {
        // Reads the red, green and blue input fields, each scaled from 0–255 onto 0–1 below.
        string r = rgb[0].text;
        string g = rgb[1].text;
        string b = rgb[2].text;
        int R;
        int G;
        int B;
        bool isFehler = false;

        try
        {
            // Bad formats and numbers too large for int are both caught.
            R = int.Parse(r);
        }
        catch (System.Exception)
        {
            rgb[0].text = "0";
            R = 0;
            isFehler = true;
        }
        try
        {
            G = int.Parse(g);
        }
        catch (System.Exception)
        {
            rgb[1].text = "0";
            G = 0;
            isFehler = true;
        }
        try
        {
            B = int.Parse(b);
        }
        catch (System.Exception)
        {
            rgb[2].text = "0";
            B = 0;
            isFehler = true;
        }

        // E.g. 255, 128 and 0 give about (1, 0.5, 0). Empty or non-numeric fields were already
        // reset to 0 and count as errors.
        farbe = new Color(R / 255.0f, G / 255.0f, B / 255.0f);
        anim_Farbe.gameObject.GetComponent<Image>().color = farbe;

        if (isFehler)
            Popup.show("Bitte korrekte Werte eingeben!");
    }

    void bezahlen(int betrag)
    {
        coins -= betrag;
        save();
    }


    #region save,load And Aktualisierung

    public static void save()
    {
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.SetInt("CoinsCollected", coinsCollected);
        PlayerPrefs.SetInt("BlocksInfected", blocksInfected);

        saveBool("Farbe", farbeGekauft);
        saveBool("Sprungkraft", sprungkraftGekauft);
        saveBool("Spur", spurGekauft);
    }

    public static void load()
    {
        // Missing keys default to 0 and false, so a first start has no coins and nothing bought.
        coins = PlayerPrefs.GetInt("Coins", 0);
        coinsCollected = PlayerPrefs.GetInt("CoinsCollected", 0);
        blocksInfected = PlayerPrefs.GetInt("BlocksInfected", 0);

        farbeGekauft = loadBool("Farbe");
        sprungkraftGekauft = loadBool("Sprungkraft");
        spurGekauft = loadBool("Spur");
    }

    void aktualisieren()
    {
        // Reloads first so the coin display and unlocked toggles show the saved state.
        load();
        anzeige_Coins.text = (coins + "");

        anim_coins.SetFloat("Coins", coins);

        if (farbeGekauft)
        {
            showFarbe();
        }

        if (sprungkraftGekauft)
        {
            // The indicator follows the session switch, and items not yet bought keep their
            // toggles hidden.
            if (sprungkraftAktiviert)
            {
                anzeiger_Sprungkraft.sprite = rechts;
            }
            else
            {
                anzeiger_Sprungkraft.sprite = links;
            }

            showSprungkraft();
        }
        if (spurGekauft)
        {
            if (spurAktiviert)
            {
                anzeiger_Spur.sprite = rechts;
            }
            else
            {
                anzeiger_Spur.sprite = links;
            }

            showSpur();
        }
    }

    void showFarbe()
    {
        toggle_Farbe.SetActive(true);
        // Disabling the buy button keeps a bought item from being paid for twice.
        btn_Farbe.interactable = false;
    }

    void showSprungkraft()
    {
        toggle_Sprungkraft.SetActive(true);
        btn_Sprungkraft.interactable = false;
    }

    void showSpur()
    {
        toggle_Spur.SetActive(true);
        btn_Spur.interactable = false;
    }
    #endregion
    #region booleanSaveLoad
    static void saveBool(string name, bool wert)
    {
        if (wert)
        {
            PlayerPrefs.SetInt(name, 1);
        }
        else
        {
            PlayerPrefs.SetInt(name, 0);
        }
    }

    static bool loadBool(string name)
    {
        bool wert;

        // Only a stored 1 reads as true, and any other number or a missing key reads as false.
        if (PlayerPrefs.GetInt(name, 0) == 1)
        {
            wert = true;
        }
        else
        {
            wert = false;
        }

        return wert;
    }
    #endregion
}//klasse
