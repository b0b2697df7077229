/*
 * Routes UI button events. The in-level buttons forward to the LevelManager found on
 * bg_LevelWechsel. The menu buttons load the Play, Shop or Help scenes, switch the music through
 * the Sound on Sound(Clone), or apply the shop colour through Shop on #Manager. The LevelManager
 * is looked up once in Start, and the forwarding methods use that reference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ButtonManager : MonoBehaviour
{
    LevelManager manager;

    // Start is called before the first frame update
    void Start()
    {
        // The lookup is skipped in MainMenu and Shop, so manager stays null there and only the
        // scene-loading, sound and colour buttons apply.
        if (SceneManager.GetActiveScene().name != "MainMenu")
            if(SceneManager.GetActiveScene().name !="Shop")
            manager = GameObject.Find("bg_LevelWechsel").GetComponent<LevelManager>();
    }

    public void btn_Menu_Clicked()
    {
        manager.btn_Menu_Clicked();
    }

    public void btn_Pause_Clicked()
    {
        manager.btn_Pause_Clicked();
    }

    public void btn_Play_Clicked()
    {
        manager.btn_Play_Clicked();
    }

    public void btn_Restart_Clicked()
    {
        manager.btn_Restart_Clicked();
    }

    public void btn_Play()
    {
        SceneManager.LoadScene("Play");
    }

    public void btn_Shop()
    {
        SceneManager.LoadScene("Shop");
    }

    public void btn_Help()
    {
        SceneManager.LoadScene("Help");
    }

    public void btn_SoundOff()
    {
        GameObject.Find("Sound(Clone)").GetComponent<Sound>().stop();
    }

    public void btn_SoundOn()
    {
        GameObject.Find("Sound(Clone)").GetComponent<Sound>().start();
    }

    public void setFarbe()
    {
        GameObject.Find("#Manager").GetComponent<Shop>().farbeSetzen();
    }

} //class//
