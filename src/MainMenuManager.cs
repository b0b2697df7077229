using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    public GameObject sound;
    // Start is called before the first frame update
    void Start()
    {
        // Loads the saved shop state each time the main menu opens.
        Shop.load();
        // Only one sound object is created, even when the menu opens several times.
        if (GameObject.Find("Sound(Clone)") == null)
            Instantiate(sound);
    }

}//class
