/*
 * Gravity zone the player passes through. On each Player trigger entry it rewrites the ball's
 * Rigidbody2D.gravityScale, then spawns the particle prefab at the zone and plays the inherited
 * sound.
 */
using UnityEngine;

public class GravityChanger : SuperBlock
{
    public GameObject particel;
    public bool umkehrer;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Toggle mode: a scale of 0 becomes 1, and any other scale, including -1, becomes 0,
            // each with its matching sound.
            if (!umkehrer)
            {
                //Tests durchführen, ob der Ball auf schwerkraft 0 ist oder nicht
                Rigidbody2D rb = collision.GetComponent<Rigidbody2D>();
                if (rb.gravityScale == 0f)
                {
                    //Schwerkraftbereich wird aufgehoben
                    normalSound();
                    rb.gravityScale = 1f;
                }
                else
                {
                    //Schwerkraftsbereich tritt in der Welt ein
                    slowSound();
                    rb.gravityScale = 0f;
                }
            }
            else
            {
                //Bereich kehrt gravitations um
                Rigidbody2D rb = collision.GetComponent<Rigidbody2D>();
                // Reverse mode: 1 and -1 swap, and any other scale, such as 0 left by a toggle
                // zone, becomes -1.
                if (rb.gravityScale == 1f)
                {
                    rb.gravityScale = -1f;
                }
                else if (rb.gravityScale == -1f)
                {
                    rb.gravityScale = 1f;
                }
                else
                {
                    rb.gravityScale = -1f;
                }
            }

            Instantiate(particel, transform.position, Quaternion.identity);
            playSound();
        }
    }
}//klasse
