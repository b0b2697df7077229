using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the object in a loop through its start position and then each entry of positionen, at a
/// fixed speed.
/// </summary>
public class BlockMovement : MonoBehaviour
{
    public float speed;
    public Vector3[] positionen;
    List<Vector3> warteschlange;

    // Start is called before the first frame update
    void Start()
    {
        // The start position is queued first, so the first target is already reached and the route
        // begins with positionen[0].
        warteschlange = new List<Vector3>();
        warteschlange.Add(transform.position);
        for (int i = 0; i < positionen.Length; i++)
        {
            warteschlange.Add(positionen[i]);
        }
        StartCoroutine(action());
    }

    IEnumerator action()
    //IENurmerator: funktion die Schritte Werte erhalten kann, damit man kann Funktion weiter laufen lassen, auch wenn man im Prozess ist
    {
        // Runs for the object's whole life, with no end state.
        while (true)
        {
            while (!checkReachedPosistion())
            {
                moveToPosition();
                yield return new WaitForEndOfFrame();   //Schritt, wenn frame fertig gemacht ist 
            }
            nextPosition();
        }
    }

    /// <summary>
    /// Rotates the queue: the reached target goes to the back, so the route repeats forever.
    /// </summary>
    void nextPosition()
    {
        Vector3 zielPosition = warteschlange[0];
        warteschlange.RemoveAt(0);
        warteschlange.Add(zielPosition);
    }

    bool checkReachedPosistion()
    {
        bool isReached = false;

        //wenn 0.01 am nächten ist--> distanze bis das gerade für uns geht
        if (Vector3.Distance(transform.position, warteschlange[0]) < 0.01)
        {
            isReached = true;
        }
        return isReached;
    }

    void moveToPosition()
    {
        transform.position = Vector3.MoveTowards(transform.position, warteschlange[0], speed * Time.deltaTime);
    }
}//klasse
