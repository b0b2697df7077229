using UnityEngine;
using UnityEngine.UI;

public class Popup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Closes after 3 seconds; the close animation is expected to call delete.
        Invoke("close", 3);
    }


    public static void show(string message)
    {
        // Needs a "Popup" prefab in Resources and a "Canvas" in the scene.
        GameObject popup = Instantiate(Resources.Load("Popup", typeof(GameObject))) as GameObject;
        popup.transform.parent = GameObject.Find("Canvas").transform;
        popup.GetComponent<Popup>().setText(message);
        popup.transform.localPosition = Vector3.zero;   //Converted to local position of Canvas
        // An x scale of 0 lets the animation open the popup from the middle outward.
        popup.transform.localScale = new Vector3(0, 1, 1);  //from middle
    }

    void close()
    {
        GetComponent<Animator>().SetTrigger("Close");
    }

    void delete()
    {
        Destroy(gameObject);
    }

    void setText(string infoText)
    {
        GetComponentInChildren<Text>().text = infoText;
    }
}//klasse
