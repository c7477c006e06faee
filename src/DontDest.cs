/*
 * Survives scene loads and maps Escape by build index: 2 quits, 3 loads 2, above 3 loads 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDest : MonoBehaviour
{

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // LoadScene takes effect next frame, so the later checks still see this same index and
            // only one branch acts.
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                Application.Quit();
            }
            if (SceneManager.GetActiveScene().buildIndex == 3)
            {
                SceneManager.LoadScene(2);
            }
            if (SceneManager.GetActiveScene().buildIndex > 3)
            {
                SceneManager.LoadScene(3);
            }
        }
    }
}
