/*
 * Resets shop settings, starts the host, feeds it command lines, then reads scene state back by
 * looking objects up by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Drives the host as a user does: a fresh start, then typed commands.</summary>
static class Run
{
    public static void Start()
    {
        // Shop choices are reset before Host.Start so settings from an earlier test cannot carry
        // over.
        Shop.farbe = Color.white;
        Shop.sprungkraftAktiviert = false;
        Shop.spurAktiviert = false;
        Host.Start();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }

    public static void Level1_1() => Do("click btn_Play", "click btn_Stage (1)", "click btn_Level (1)");

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Takes the third Text under the stage button, so this depends on that child order.
    /// </summary>
    public static string Progress(int stage) => GameObject.Find("btn_Stage (" + stage + ")").GetComponentsInChildren<Text>()[2].text;
    public static string Scene => SceneManager.GetActiveScene().name;
    public static int Count(string name) => GameObject.All().Count(g => g.name == name);
}
