/*
 * Starts BGSound's music if it isn't already playing and stops the first three child audio sources
 * of BGSound2 when that object exists. It then asks AdsHandler to show a Chartboost ad. Play loads
 * SelectionScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(!GameObject.Find("BGSound").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("BGSound").GetComponent<AudioSource>().Play();
        }
        if(GameObject.Find("BGSound2"))
        {
            GameObject soundObject = GameObject.Find("BGSound2");

            soundObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Stop();
            soundObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().Stop();
            soundObject.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Stop();
        }
        AdsHandler.Instance.ShowChartboost();
    }

    void Play()
    {
        SceneManager.LoadScene("SelectionScene");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
