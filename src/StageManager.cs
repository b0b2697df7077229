using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageManager : MonoBehaviour
{

    public GameObject[] buttons;

    public int[] levelanzahl;

    public static int[] levelanzahlStatic; // reference to number of levels in each stage

    void Start()
    {
        // Shares the array itself, not a copy, so later changes to levelanzahl show through the
        // static field.
        levelanzahlStatic = levelanzahl; //copy to static variable

        //Determine number of completed levels
        int[] highestLevel = new int[levelanzahl.Length];
        for (int i = 0; i < highestLevel.Length; i++)
        {
            highestLevel[i] = 0;
        }

        int level = 0;
        for (int i = 0; i < highestLevel.Length; i++)
        {
            level = 0;
            for (int j = 0; j < levelanzahl[i]; j++)
            {
                // Levels count only as a contiguous prefix: the first unfinished level ends the
                // count, so completed levels after a gap are not shown.
                if (PlayerPrefs.GetInt("Stage " + (i + 1) + ":" + (j + 1), 0) == 1)
                {
                    level += 1;
                }
                else
                {
                    break;
                }
            }
            highestLevel[i] = level;
        }

        //Display # of completed levels in buttons
        for (int i = 0; i < highestLevel.Length; i++)
        {
            // The third Text child of each button gets the count, e.g. "3/10"; buttons must have
            // at least as many entries as levelanzahl and each button needs three Text children.
            buttons[i].GetComponentsInChildren<Text>()[2].text = highestLevel[i] + "/" + levelanzahl[i];
        }
    }

    //Methods get called in Main Menu, where the stages are

    public void btn_Stage(int i)
    {
        SceneManager.LoadScene("MenuStage_" + i);
    }

    public void btn_LoadScene(String scene)
    {
        SceneManager.LoadScene(scene);
    }

    public void btn_LoadMainMenu()
    {
        LevelManager.loadMainMenu();
    }
}
