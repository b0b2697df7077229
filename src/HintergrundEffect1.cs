/*
 * Drifts a background object at a constant speed along one of the four axis directions. After each
 * random delay it switches to a different direction.
 */
using UnityEngine;

public class HintergrundEffect1 : MonoBehaviour
{
    public Vector2 richtungswechselIntervall;
    public float speed;
    private Vector3 richtung;

    // Start is called before the first frame update
    void Start()
    {
        richtung = Vector3.right;
        // Runs once now and then reschedules itself through Invoke, drawing a new delay between
        // richtungswechselIntervall.x and .y on every round.
        wechselRichtung();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += richtung * speed * Time.deltaTime;
    }

    void wechselRichtung()
    {
        richtung = getNewRichtung();
        Invoke("wechselRichtung", Random.Range(richtungswechselIntervall.x, richtungswechselIntervall.y));
    }

    /// <summary>
    /// Gibt Richtung Up,Down,Left Rigth zurück
    /// </summary>
    Vector3 getNewRichtung()
    {
        // Starting from the current direction forces at least one draw, and the loop repeats until
        // the draw differs, so a direction never repeats. Because richtung starts as right, the
        // first pick is left, up or down.
        Vector3 newRichtung = richtung;
        while (newRichtung == richtung)
        {
            switch (Random.Range(0, 4))
            {
                case 0:
                    newRichtung = Vector3.left;
                    break;
                case 1:
                    newRichtung = Vector3.right;
                    break;
                case 2:
                    newRichtung = Vector3.up;
                    break;
                case 3:
                    newRichtung = Vector3.down;
                    break;
            }
        }

        return newRichtung;
    }
}
