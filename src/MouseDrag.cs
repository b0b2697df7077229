using UnityEngine;
using UnityEngine.SceneManagement;

public class MouseDrag : MonoBehaviour
{
    LineRenderer line;
    Vector3 tempMousePosition;
    public bool isOld;

    //richtig
    bool destroy;

    public int scene;

    // Start is called before the first frame update
    void Start()
    {
        // With the trail bought, aim lines survive scene loads and can be seen again on a retry.
        if (Shop.spurAktiviert)
        {
            DontDestroyOnLoad(gameObject);
        }

        SceneManager.sceneLoaded += onLevelWasLoaded;
        line = GetComponent<LineRenderer>();
        line.SetPosition(0, GameObject.Find("Player").transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isOld)
        {
            tempMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            tempMousePosition.z = 0; // z steht in 2 D Koordinaten für die 3.Achse, 
            line.SetPosition(1, tempMousePosition); //line end mit Maus Position
        }
    }

    void onLevelWasLoaded(Scene sz, LoadSceneMode mode)
    {
        try
        {
            if (Shop.spurAktiviert)
            {
                // Another scene means the level was left, so the line is removed.
                if (scene != sz.buildIndex)
                {
                    SceneManager.sceneLoaded -= onLevelWasLoaded;
                    Destroy(gameObject);
                }

                // An old line turns gray after the first reload and is removed on the second, so
                // only the last attempt is shown.
                if (isOld)
                {
                    line.startColor = Color.gray;
                    line.endColor = Color.gray;

                    if (destroy)
                    {
                        SceneManager.sceneLoaded -= onLevelWasLoaded;
                        Destroy(gameObject);
                    }
                    destroy = true;
                }
                else
                {
                    destroy = false;//richtig
                }
            }
            else
            {
                // Without the trail the line went with the scene, so its handler goes too.
                SceneManager.sceneLoaded -= onLevelWasLoaded;
            }
        }
        catch (System.Exception)
        {
            SceneManager.sceneLoaded -= onLevelWasLoaded;
        }
    }
}//class
