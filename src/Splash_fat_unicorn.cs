/*
 * Runs a splash sequence in which three characters and two titles tween into place, the titles
 * pulse without end, and each character's closed-eye overlay blinks at random intervals. Update
 * fills a progress bar by a fixed step per frame. Once the bar is full, it slides the characters
 * off-screen, and when that tween ends CallScene picks the next scene from the stored consent
 * flag. The fill_it flag keeps the exit tweens from being started twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash_fat_unicorn : MonoBehaviour
{
    public GameObject c1, c2, c3, close1,close2,close3,base1,bar;
    public GameObject title1, title2,eye1,eye2,eye3;
    bool fill_it;
    void Start()
    {
        c2.transform.DOLocalMove(new Vector3(0.27f, -3.4f, 0), 0.6f).SetEase(Ease.OutBack).SetDelay(0.3f);
        c1.transform.DOLocalMove(new Vector3(-2.001f, -3.66f, 0), 0.6f).SetEase(Ease.OutBack).SetDelay(0.7f);
        c3.transform.DOLocalMove(new Vector3(2.38f, -3.55f, 0), 0.6f).SetEase(Ease.OutBack).SetDelay(1.2f);
        title1.transform.DOScale(new Vector3(0.95f, 0.95f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
        title2.transform.DOScale(new Vector3(0.95f, 0.95f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        title1.transform.DOLocalMove(new Vector3(0.2f, 1.99f, 0), 0.6f).SetEase(Ease.OutBack).SetDelay(0.3f);
        title2.transform.DOLocalMove(new Vector3(0.158f, 1.3f, 0), 0.6f).SetEase(Ease.OutBack).SetDelay(0.6f);
        StartCoroutine("close_eye1");
        StartCoroutine("close_eye2");
        StartCoroutine("close_eye3");
        fill_it = false;
        base1.SetActive(true);
    }
    IEnumerator close_eye1()
    {
        // Waits 1–2 s, shows the overlay for 0.3–0.5 s, then restarts itself by name, so blinking
        // repeats for the object's lifetime.
        yield return new WaitForSeconds(Random.Range(1f, 2f));
        close1.SetActive(true);
        yield return new WaitForSeconds(Random.Range(0.3f, 0.5f));
        close1.SetActive(false);
        StartCoroutine("close_eye1");
    }
    IEnumerator close_eye2()
    {
        yield return new WaitForSeconds(Random.Range(0.5f, 2f));
        close2.SetActive(true);
        yield return new WaitForSeconds(Random.Range(0.3f, 0.6f));
        close2.SetActive(false);
        StartCoroutine("close_eye2");
    }
    IEnumerator close_eye3()
    {
        yield return new WaitForSeconds(Random.Range(0.5f, 2.5f));
        close3.SetActive(true);
        yield return new WaitForSeconds(Random.Range(0.3f, 0.6f));
        close3.SetActive(false);
        StartCoroutine("close_eye3");
    }
    void Update()
    {
        if(!fill_it)
        {
            // The step is per frame, not per second: 500 frames fill the bar, about 8.3 s at 60
            // fps.
            bar.GetComponent<Image>().fillAmount += 0.002f;
            if (bar.GetComponent<Image>().fillAmount >= 1)
            {
                c2.transform.DOLocalMove(new Vector3(12, -1.686f, 0), 2f).SetEase(Ease.OutBack).SetDelay(0.6f);
                c1.transform.DOLocalMove(new Vector3(12, -2.166f, 0), 2f).SetEase(Ease.OutBack).SetDelay(0.9f);
                // Only this tween triggers the scene change, at 0.3 + 2 = 2.3 s, before c2 (2.6 s)
                // and c1 (2.9 s) finish.
                c3.transform.DOLocalMove(new Vector3(12, -2.01f, 0), 2f).SetEase(Ease.OutBack).SetDelay(0.3f).OnComplete(CallScene);
                fill_it = true;

            }
        }

    }
    void CallScene()
    {
        // GetInt returns 0 for a missing key, so a first launch goes to the consent scene.
        if(PlayerPrefs.GetInt("GDPR")==1)
        SceneManager.LoadScene("MainMenu");
        else
            SceneManager.LoadScene("GDPR Consent");

    }
}
