/*
 * Heals any Block it collides with through Block.healBlock, and removes itself once it enters a
 * trigger tagged Restart.
 */
using UnityEngine;

public class AntivirusHeal : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Block")
        {
            col.gameObject.GetComponent<Block>().healBlock();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Restart")
        {
            Destroy(gameObject);
        }
    }
}//klasse
