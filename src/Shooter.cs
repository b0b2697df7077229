/*
 * Cannon that starts firing at startTime and then fires an antiVirus projectile every intervall
 * seconds. Each shot travels from kanoneRichtung[0] toward kanoneRichtung[1]. A hit from the
 * player stops all firing for good.
 */
using UnityEngine;

public class Shooter : SuperBlock
{
    public float speed;
    public float intervall;
    public float startTime;
    public GameObject kanone;
    public GameObject antiVirus;
    public GameObject[] kanoneRichtung;

    Vector3 force;


    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("shoot", startTime, intervall);
    }
    void shoot()
    {
        newForce();
        GameObject go = Instantiate(antiVirus, kanoneRichtung[0].transform.position, Quaternion.identity);
        // Keeps the new projectile from colliding with the cannon's own box collider.
        Physics2D.IgnoreCollision(go.GetComponent<CircleCollider2D>(), GetComponent<BoxCollider2D>());
        go.GetComponent<Rigidbody2D>().AddForce(force * speed);
    }

    void newForce()
    {
        // speed is applied here and again in shoot, e.g. points 1 unit apart with speed 3 push
        // with a force of 9.
        force = (kanoneRichtung[1].transform.position - kanoneRichtung[0].transform.position)*speed;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            CancelInvoke();
            GetComponentInChildren<SpriteRenderer>().color = Color.gray;
            playSound();
        }
    }
}
