/*
 * Handlers that load the menu or selection scene, or open the app's store page.
 */
using UnityEngine;
using DG.Tweening;

using UnityEngine.SceneManagement;

public class FinalButtons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
    void Home()
    {
        SceneManager.LoadScene("MainMenu");

    }
    void Rate()
    {
        // The page is addressed by Application.identifier, the running app's own package id.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    void Replay()
    {
            SceneManager.LoadScene("SelectionScene");
    }


    void Update()
    {

    }
}
