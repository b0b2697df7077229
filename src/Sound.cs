using UnityEngine;
using UnityEngine.SceneManagement;

//represents the soundtrack of a level

public class Sound : MonoBehaviour
{
    private AudioSource audioAusgabe;

    public AudioClip[] sounds; //reference to audioclip, played on level
    public float[] time;
    private int counter; //which audioclip is played
    private float timer; //time since last audioclip has been played
    private bool active;


    // Use this for initialization
    void Start()
    {
        audioAusgabe = this.GetComponent<AudioSource>();
        DontDestroyOnLoad(this.gameObject); //not destroyed when level switches
        timer = Time.realtimeSinceStartup;
        active = true;

        counter = 0;

        newSound();

        // The handler is added once here; Start runs once because the object survives scene loads.
        SceneManager.sceneLoaded += normalizeSound; //sound normalized when new scene is loaded. Avoids reduced speed-sound from previous scene 
    }

    // Update is called once per frame
    void Update()
    {
        if (checkNewSound() && active)
        {
            newSound();
        }
    }

    public void stop()
    {
        audioAusgabe.Stop();
        active = false;
    }

    public void start()
    {
        // Fetched again so start() also works if called before Start has run.
        audioAusgabe = this.GetComponent<AudioSource>();

        timer = Time.realtimeSinceStartup;
        counter = 0;
        active = true;

        newSound();
    }

    private bool checkNewSound()
    {
        bool b = false;

        // Compares real time since the current clip started with time[counter], so time needs at
        // least two entries and is unaffected by timeScale or pauses.
        if (Time.realtimeSinceStartup - timer > time[counter])
        {
            b = true;
        }

        return b;
    }

    private void newSound()
    {
        // Clips alternate: counter 0 plays sounds[1], counter 1 plays sounds[0]; the first clip
        // played after Start is sounds[1].
        if (counter == 0)
        {
            audioAusgabe.clip = sounds[1];
        }
        else
        {
            audioAusgabe.clip = sounds[0];
        }

        timer = Time.realtimeSinceStartup;
        audioAusgabe.Play();

        // Counter is flipped after playing, so time[counter] is the duration allowed for the clip
        // just started.
        counter++;
        counter = counter % 2;
    }

    private void normalizeSound(Scene sz, LoadSceneMode mode)
    {
        audioAusgabe.pitch = 1;
    }
}
