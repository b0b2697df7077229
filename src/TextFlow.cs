using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//class, that slowly writes the text in a TextMesh that is attacked to the same object
public class TextFlow : MonoBehaviour
{
    public string textToWrite; //text to write
    public float speed; //time between two characters

    private TextMesh txt;

    void Start()
    {
        txt = this.GetComponent<TextMesh>();

        StartCoroutine(schreibe());
    }

    IEnumerator schreibe()
    {

        // Waits one second before the first character appears.
        yield return new WaitForSeconds(1);

        for (int i = 0; i < textToWrite.Length; i++)
        {
            // Appends to any text already in the TextMesh rather than replacing it.
            txt.text += textToWrite[i];

            yield return new WaitForSeconds(speed);
        }

    }
}
