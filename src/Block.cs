/*
 * Counts down player touches on a block. Each Player collision spends one of maxTouches and
 * reports to Player.touched. The last touch plays the inherited sound and recolours the block.
 * healBlock restores the count and calls Player.touchHealed, which raises needTouch again.
 */
using UnityEngine;

public class Block : SuperBlock
{
    [HideInInspector]
    public int touchesLeft;
    public int maxTouches=1;
    public GameObject healSound;

    // Start is called before the first frame update
    void Start()
    {
        touchesLeft = maxTouches;
    }

    // Update is called once per frame
    protected void Update()
    {

    }

    public void healBlock()
    {
        // Skipped when no touch has been spent, so an untouched block neither plays the heal sound
        // nor raises the player's counter.
        if(maxTouches != touchesLeft)
        {
            touchesLeft = maxTouches;
            GetComponent<SpriteRenderer>().color = Color.white;
            GameObject.Find("Player").GetComponent<Player>().touchHealed();
            Instantiate(healSound);
        }
    }

    protected void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && touchesLeft > 0)
        {
            touchesLeft--;
            if (touchesLeft == 0)
            {
                playSound();
                noTouchesLeft();
            }
            collision.gameObject.GetComponent<Player>().touched();
        }
    }

    /// <summary>
    /// The block takes the shop colour, but plain white counts as no colour chosen and becomes gray
    /// instead.
    /// </summary>
    protected void noTouchesLeft()
    {
        //Block wird echt
        if(Shop.farbe!=Color.white)
            GetComponent<SpriteRenderer>().color = Shop.farbe;
        else
            GetComponent<SpriteRenderer>().color = Color.gray;
    }
}//class    
