/*
 * Draws a wall while the pointer is held on this object's collider. A press starts a trail in the
 * shop colour, and dragging moves the trail and spawns collider objects along the path. Leaving
 * the collider or calling disable stops drawing for good, since leftBereich is never set back to
 * false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


//draws walls when dragging mouse or pressing touchscreen
public class WandZeichnen : MonoBehaviour
{


    public GameObject colliderObject;
    public GameObject lineObject;

    private GameObject line;

    private Vector3 lastColliderSpawn;

    private bool leftBereich;


    // Use this for initialization
    void Start()
    {
        lastColliderSpawn = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (!leftBereich)
        {

            leftBereich = false;
            lastColliderSpawn = Input.mousePosition;
            // The trail is placed 8 units further along z than the converted mouse point.
            line = Instantiate(lineObject, Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 8), Quaternion.identity);
            line.GetComponent<TrailRenderer>().startColor = Shop.farbe;
            line.GetComponent<TrailRenderer>().endColor = Shop.farbe;
        }
    }

    void OnMouseDrag()
    {
        if (!leftBereich)
        {


            Vector3 curr = Input.mousePosition;

            // The distance is in screen pixels, so almost any movement between frames spawns a
            // collider.
            if (Vector3.Distance(lastColliderSpawn, curr) > 0.01)
            {

                Instantiate(colliderObject, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);

                lastColliderSpawn = Input.mousePosition;

            }
            // Moving the trail object draws the visible line, using the same z offset as at its
            // start.
            line.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 8);
        }
    }

    void OnMouseExit()
    {
        if (!leftBereich)
        {
            leftBereich = true;
            lastColliderSpawn = Input.mousePosition;
            // A fresh trail is started at the first exit point, detaching the current trail from
            // further movement.
            line = Instantiate(lineObject, Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 8), Quaternion.identity);
        }
    }

    public void disable()
    {
        leftBereich = true;
    }



}
