/*
 * Plays the inherited SuperBlock sound whenever a Player-tagged object collides with this object
 * or enters its trigger.
 */
using UnityEngine;

public class HitSound : SuperBlock
{
    protected void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playSound();
        }
    }

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playSound();
        }
    }
}
