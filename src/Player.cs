/*
 * Launchable ball. The player drags from it and releases to fling it away from the drag, once per
 * scene. needTouch counts the block touches still needed, and Block reports each touch and heal
 * here. At zero, the coins picked up in the level go to Shop and the next level starts. Start
 * applies the shop upgrades to light, colour, sprite and bounce.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public int needTouch;    //Blöcken touchen
    public float force;
    public GameObject objectMouseDrag;
    public GameObject reset;
    public Sprite bouncyPlayer;

    Vector3 touchStart;
    Vector3 touchEnd;   //Position, and Direction of the Player
    Rigidbody2D rb;
    GameObject mouseDrag;
    bool isUsed;
    int coinsCollected;
    int maxTouch;

    // Start is called before the first frame update
    void Start()
    {
        maxTouch = needTouch;

        transform.GetChild(0).gameObject.GetComponent<Light>().color = Shop.farbe;
        rb = GetComponent<Rigidbody2D>();
        coinsCollected = 0;
        isUsed = false;
        mouseDrag = null;
        if (Shop.farbeGekauft)
        {
            //Den Ball ändert die Farbe, der gerade im Spiel ist. betrifft nicht andere Blöcken!
            GetComponent<SpriteRenderer>().color = Shop.farbe;
        }
        // sharedMaterial is the physics material asset itself, so the bounciness set here applies
        // to every collider that uses it.
        if (Shop.sprungkraftAktiviert)
        {
            //Szenario 1: Wenn hohe Sprungkraft im Sprite Pannel freigeschaltet ist
            GetComponent<CircleCollider2D>().sharedMaterial.bounciness = 1.1f;
            GetComponent<SpriteRenderer>().sprite = bouncyPlayer;
        }
        else
        {
            //Szenario 2: Wenn hohe Sprungkraft nicht im Sprite Pannel freigeschaltet ist
            GetComponent<CircleCollider2D>().sharedMaterial.bounciness = 0.8f;
        }
        Instantiate(reset);
        
    }

    public void touchHealed()
    {
        needTouch++;
    }

    // Update is called once per frame
    void Update()
    {
        // Caps the speed at 80 units per second in any direction.
        rb.velocity = Vector3.ClampMagnitude(rb.velocity, 80f);
    }

    public void touched()
    {
        needTouch--;
        if (needTouch == 0)
        {
            // Coins reach the shop only when the level is completed, and a restart reloads the
            // scene with coinsCollected back at 0.
            Shop.addCoins(coinsCollected);
            GameObject.Find("bg_LevelWechsel").GetComponent<LevelManager>().nextLevel();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Restart")
        {
            GameObject.Find("bg_LevelWechsel").GetComponent<LevelManager>().restartLevel();
        }
        else if (collision.gameObject.tag == "Coin")
        {
            collision.gameObject.GetComponent<Coin>().sammeln();
            coinsCollected++;
        }
    }

    private void OnMouseDown()
    {
        // isUsed allows a single drag and release per Player instance, i.e. one shot until the
        // scene reloads.
        if (!isUsed)
        {
            GameObject go = GameObject.Find("Wand");
            if (go != null) go.GetComponent<WandZeichnen>().disable();

            touchStart = transform.position;
            mouseDrag = Instantiate(objectMouseDrag, transform.position, Quaternion.identity);
        }
    }

    private void OnMouseUp()
    {
        if (!isUsed)
        {
            isUsed = true;
            touchEnd = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchEnd.z = 0;

            // Pull-back aiming: starting at (0,0) and releasing at (-2,-1) gives direction (2,1),
            // so a longer drag pushes harder.
            Vector3 direction = touchStart - touchEnd;

            // Marking the line old freezes its end point and records this scene's build index for
            // MouseDrag.
            mouseDrag.GetComponent<MouseDrag>().isOld = true;
            mouseDrag.GetComponent<MouseDrag>().scene = SceneManager.GetActiveScene().buildIndex;
            mouseDrag = null;

            // The body stays kinematic until this launch.
            rb.isKinematic = false;
            rb.AddForce(direction * force);
        }
    }
}//klasse
