using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStarter : MonoBehaviour
{
    public int levelAnzahlPublic;
    GameObject[] buttons;
    int[] levelanzahl;

    // Start is called before the first frame update
    void Start()
    {
        getButtons();
        levelanzahl = StageManager.levelanzahlStatic;
        // The stage number is taken from the part after '_' in the scene name and made zero-based.
        int activeStage = int.Parse(SceneManager.GetActiveScene().name.Split('_')[1])-1;  //welche Stage gestartet ist

        //id: Aktuell wählbares Level (erstes Level = 0)
        int id = 0;
        int indexFertigeLevel = 0;
        // Counts the levels done one after another from level 1; the first gap stops the count, so
        // id is the index of the first level not yet done.
        for (int i = 0; i < levelanzahl[activeStage]; i++)
        {
            if(PlayerPrefs.GetInt("Stage " + (activeStage+1) + ":" + (i+1), 0) == 1)
            {
                id++;
               
            }
            else
            {
                break;
            }
        }

        //id==0 selbst ist nicht fertig

        if (id == 0)
        {
            // Stage 1 always keeps its first button as set in the scene. Later stages open it only
            // when every level of the stage before is done.
            if (activeStage != 0)
            {
                for (int i = 0; i < levelanzahl[activeStage - 1]; i++)
                {
                    if(PlayerPrefs.GetInt("Stage " + activeStage + ":" + (i+1), 0)==1)
                    {
                        indexFertigeLevel++;
                    }
                    else
                    {
                        break;
                    }
                }

                if(indexFertigeLevel==levelanzahl[activeStage - 1])
                {
                    buttons[0].GetComponent<Button>().interactable = true;
                }
            }
        }
        //nach Erstes Level wurde etwas abgeschlossen
        else
        {
            //Alle Level, bis mit dem freigeschaltetem Level freischalten
            for (int i = -1; i < id; i++)
            {
                try
                {
                    if (i < levelanzahl[activeStage])
                    {
                        buttons[i + 1].GetComponent<Button>().interactable = true;
                    }
                }
                catch (System.Exception) { }
            }//for
        }
    }
    // Funktion die für das passende Canvas zuständig ist, behandelt aleine Aufklickungen eines Levels!
    public void btn_LevelStart(int i)
    {
        // Builds the scene name "<stage>_<level>" from this scene's name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name.Split('_')[1]+"_"+i);
    }

    public void btn_LoadStageAuswahl()
    {
        SceneManager.LoadScene("Play");
    }


    public void btn_MainMenu()
    {
        LevelManager.loadMainMenu();
    }


    void getButtons()
    {
        List<GameObject> buttonsList=new List<GameObject>();

        // Buttons are found by the names "btn_Level (1)" to "btn_Level (n)"; any name not found
        // adds a null entry.
        for (int i = 1; i <= levelAnzahlPublic; i++)
        {
            buttonsList.Add(GameObject.Find("btn_Level ("+i+")"));
        }

        buttons = buttonsList.ToArray();
    }
}//klasse
