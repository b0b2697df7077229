/*
 * Splits the player ball in two, once. The ball is replaced by two copies placed on either side of
 * its flight path, both keeping its velocity, and the splitter then removes itself.
 */
using UnityEngine;

public class Splitter : MonoBehaviour
{
    public float abstand;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject go = collision.gameObject;
            Vector3 position = go.transform.position;
            Vector3 velo = go.GetComponent<Rigidbody2D>().velocity;

            // Copies of an inactive object start inactive too, so both clones are switched on
            // after placing.
            go.SetActive(false);

            float x = velo.normalized.x;
            float y = velo.normalized.y;

            // (-y, x) is perpendicular to the velocity, e.g. velocity (3,0) gives (0,1) and, with
            // abstand 0.5, clones offset ±0.5 on y. A resting ball gives zero and stacks both
            // clones.
            Vector3 pos1 = new Vector3(-y, x);
            pos1.Normalize();
            Vector3 pos11 = position + pos1 * abstand;
            Vector3 pos12 = position - pos1 * abstand;

            GameObject go1 = Instantiate(go, pos11, go.transform.rotation);
            GameObject go2 = Instantiate(go, pos12, go.transform.rotation);
            go1.SetActive(true);
            go2.SetActive(true);

            go1.GetComponent<Rigidbody2D>().velocity = velo;
            go2.GetComponent<Rigidbody2D>().velocity = velo;

            Destroy(go);
            Destroy(gameObject);
        }
    }
}
