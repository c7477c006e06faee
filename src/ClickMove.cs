/*
 * On each left mouse press, moves the object named Click_Particale to the clicked world point and
 * plays its particles and any sound it has; the carrying object survives scene loads.
 */
using UnityEngine;

public class ClickMove : MonoBehaviour
{

    Vector2 mouseposition;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            // Storing into a Vector2 drops the depth, so only x and y are kept.
            mouseposition = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

            GameObject.Find("Click_Particale").transform.localPosition = new Vector2(mouseposition.x, mouseposition.y);
            GameObject.Find("Click_Particale").GetComponent<ParticleSystem>().Play();
            if (GameObject.Find("Click_Particale").GetComponent<AudioSource>())
            {
                GameObject.Find("Click_Particale").GetComponent<AudioSource>().Play();
            }
        }
    }
}
