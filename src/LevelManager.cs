/*
 * Per-level controller. It reads the stage number from the scene name and drives the level-change
 * animation through the restart and nextLevel triggers. It pauses and resumes through
 * Time.timeScale and records finished levels in PlayerPrefs. nextLevelLoad marks the level done
 * before it loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour
{
    public string erfolg;
    public bool isStageende;
    public string tutorialPath;    

    private int stage;

    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // Without a tutorial path the tutorial button is removed, and startTutorial checks the
        // same condition before playing.
        if (tutorialPath == string.Empty)
        {
            Destroy(GameObject.Find("btn_Tutorial"));
        }
        string name = SceneManager.GetActiveScene().name;
        // The part before the first underscore is the stage, e.g. scene 2_5 gives stage 2.
        // int.Parse throws if that part is not a number.
        stage = int.Parse(name.Split('_')[0]);
        anim = GetComponent<Animator>();
    }

    #region buttons in Scene
    public void restartLevel()
    {
        anim.SetTrigger("restart");
    }
    void restartLevelLoad()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void nextLevel()
    {
        anim.SetTrigger("nextLevel");
    }

    void nextLevelLoad()
    {
        setLevelcompleted();

        // Wraps to build index 0 after the last scene, e.g. index 9 of 10 scenes loads index 0.
        SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1) % SceneManager.sceneCountInBuildSettings);
    }

    public void btn_Menu_Clicked()
    {
        // Time.timeScale persists across scene loads, so it is reset to 1 before a paused level is
        // left.
        btn_Play_Clicked();
        loadMainMenu();
    }

    public void btn_Pause_Clicked()
    {
        // A time scale of 0 stops physics and everything scaled by deltaTime, until play, menu or
        // restart sets it back to 1.
        Time.timeScale = 0f;
    }

    public void btn_Play_Clicked()
    {
        Time.timeScale = 1f;
    }

    public void btn_Restart_Clicked()
    {
        btn_Play_Clicked();
        restartLevel();
    }
    #endregion
    #region mainManu Buttons
    public void btn_MainMenu_Play()
    {
        SceneManager.LoadScene("Play");
    }

    public void btn_MainMenu_Shop()
    {
        SceneManager.LoadScene("Shop");
    }

    public void btn_MainMenu_Help()
    {
        SceneManager.LoadScene("Help");
    }

    public void btn_MainMenu_SoundOff()
    {
        GameObject.Find("Sound(Clone)").GetComponent<Sound>().stop();
    }

    public void btn_MainMenu_SoundOn()
    {
        GameObject.Find("Sound(Clone)").GetComponent<Sound>().start();
    }
    #endregion
    #region BasicFunctions
    public static void loadMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void startTutorial()
    {
        if (tutorialPath != string.Empty)
        {
            Handheld.PlayFullScreenMovie(tutorialPath + ".mp4", Shop.farbe, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
        }

    }
    #endregion
    void setLevelcompleted()
    {
        string name = SceneManager.GetActiveScene().name;
        // The part after the first underscore is the level, so scene 2_5 stores the key Stage 2:5
        // with value 1.
        name = name.Split('_')[1];
        PlayerPrefs.SetInt("Stage " + stage + ":" + name, 1);
    }
}//klasse
