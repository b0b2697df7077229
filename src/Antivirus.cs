/*
 * Removes this object as soon as it enters any trigger tagged Restart.
 */
using UnityEngine;

public class Antivirus : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Restart")
        {
            Destroy(gameObject);
        }
    }
}
