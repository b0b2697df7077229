using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// Involigiert scene names.
    /// Kann für unterschiedliche Szenen, obwohl name in der Funktion "btn_Clicked" ist.
    /// 
    /// name der scene muss nur geändert werden
    /// </summary>
    public void btn_Clicked(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}//klasse
