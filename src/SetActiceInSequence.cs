/*
 * Runs a menu. On start it removes the play icon when the RewardMy preference is 1, enables each
 * child in turn with a wait between them, and then stops three sounds under BGSound2. Cupcake
 * plays a matching sound, stores the choice in GameManager and loads MixingScene. Choice 1 needs
 * RewardMy set to 1, which a finished rewarded ad sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;
public class SetActiceInSequence : MonoBehaviour {

    [SerializeField]
    private float wait;
    IEnumerator Start()
    {
        print(PlayerPrefs.GetInt("RewardMy"));
        if (PlayerPrefs.GetInt("RewardMy") == 1)
        {
            removeIcone();
        }
        yield return null;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(true);
            // Each child is enabled before its wait: with 4 children and wait 0.5, the last
            // appears at 1.5 s and the sounds stop at 2 s.
            yield return new WaitForSeconds(wait);
        }
        if (GameObject.Find("BGSound2"))
        {
            GameObject soundObject = GameObject.Find("BGSound2");
            // Assumes BGSound2 has at least three children, each with an AudioSource.
            soundObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Stop();
            soundObject.transform.GetChild(1).gameObject.GetComponent<AudioSource>().Stop();
            soundObject.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Stop();
        }
    }
    void removeIcone()
    {
        if (GameObject.Find("icon-play"))
        {
            Destroy(GameObject.Find("icon-play"));
        }
    }
    IEnumerator Cupcake(int cake)
    {
        if (cake == 1)
        {
            if (PlayerPrefs.GetInt("RewardMy") == 1)
            {
                yield return null;
                GameObject soundObject = GameObject.Find("BGSound2");
                // Child cake - 1 is played, so cake 1 plays the first child; a missing BGSound2
                // throws here.
                soundObject.transform.GetChild(cake - 1).gameObject.GetComponent<AudioSource>().Play();
                GameManager.Instance.CupCake = cake;
                SceneManager.LoadScene("MixingScene");
            }
            else
            {
                // No scene loads here; cake 1 must be chosen again after the ad.
                ShowRewardedAd();
            }
        }
        else
        {
            yield return null;
            GameObject soundObject = GameObject.Find("BGSound2");
            soundObject.transform.GetChild(cake - 1).gameObject.GetComponent<AudioSource>().Play();
            GameManager.Instance.CupCake = cake;
            SceneManager.LoadScene("MixingScene");
        }
    }

    public void ShowRewardedAd()
    {
        print("Caliing RewardedVideo");
        // If the ad is not ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                PlayerPrefs.SetInt("RewardMy", 1);
                removeIcone();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
