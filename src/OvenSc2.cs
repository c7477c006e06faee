/*
 * Runs the oven step. MoveDown lowers cream-scope and scales door (1) up, and only after that can
 * btn1 and btn2 be turned. Turning both starts a 5 s sequence with a fill bar, the timer sound and
 * a fading Baked sprite, ending in BakedNow, which brings in fwd. PlayOven loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class OvenSc2 : MonoBehaviour {

    bool RotateTime;
    int hits;
	// Use this for initialization
	void Start () {
		
	}
    void MoveDown()
    {
        // Removing the tk2dButton component means cream-scope no longer acts as a button.
        Destroy(GameObject.Find("cream-scope").GetComponent<tk2dButton>());
        Destroy(GameObject.Find("Hand-Indicator"));
        GameObject.Find("cream-scope").transform.DOMoveY(-0.43f, 1f);
        // SetRotateTime runs only after the 1 s delay plus the 1 s scale, so Rotate1 and Rotate2
        // do nothing for the first 2 s.
        GameObject.Find("door (1)").transform.DOScale(Vector3.one, 1f).SetDelay(1).OnComplete(SetRotateTime);
    }

    void SetRotateTime()
    {
        RotateTime = true;
        GameObject.Find("h1").GetComponent<SpriteRenderer>().DOFade(1, 0);
    }
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Ignored until RotateTime is set. btn1's tk2dButton is disabled here, and h2 is shown.
    /// </summary>
    void Rotate1()
    {
        if(RotateTime)
        {
            GameObject.Find("h1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("btn1").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("btn1").transform.DORotate(new Vector3(0, 0, 180), 1f).OnComplete(HitIt);
            GameObject.Find("h2").GetComponent<SpriteRenderer>().DOFade(1, 0);
        }
    }

    void Rotate2()
    {
        if (RotateTime)
        {
            GameObject.Find("h2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("btn2").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("btn2").transform.DORotate(new Vector3(0, 0, 180), 1f).OnComplete(HitIt);
        }
    }
    /// <summary>
    /// Runs when either button finishes its 1 s turn, and the turns may finish in either order.
    /// hits is never reset, so only the second hit starts baking.
    /// </summary>
    void HitIt()
    {
        hits++;
        if(hits == 2)
        {
            GameObject.Find("btn1").transform.DORotate(new Vector3(0, 0, 0), 5f).SetDelay(1);
            GameObject.Find("btn2").transform.DORotate(new Vector3(0, 0, 0), 5f).SetDelay(1);
            GameObject.Find("ImageFill").GetComponent<Image>().DOFillAmount(1, 5f);
            GameObject.Find("Timer").GetComponent<AudioSource>().Play();
            GameObject.Find("ImageStar").transform.DOMoveX(456f, 5f);
            // The 4 s fade after a 1 s delay ends together with the 5 s fill and button return,
            // when BakedNow runs.
            GameObject.Find("Baked").GetComponent<SpriteRenderer>().DOFade(1, 4).SetDelay(1).OnComplete(BakedNow);
            print("done");
        }
    }

    void BakedNow()
    {
        GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
        GameObject.Find("door (1)").transform.DOScaleY(-0.56f, 1f);
        GameObject.Find("fwd").transform.DOMoveX(2f, 0.5f).SetDelay(1f);
        GameObject.Find("Timer").GetComponent<AudioSource>().Stop();
    }

    void PlayOven()
    {
        string curScene = "Sc1Cupcake";
        // Every case and the default give the same scene name, so any CupCake value loads that
        // scene.
        switch (GameManager.Instance.CupCake)
        {
            case 1:
                curScene = "Sc1Cupcake";
                break;
            case 2:
                curScene = "Sc1Cupcake";
                break;
            case 3:
                curScene = "Sc1Cupcake";
                break;
        }
        SceneManager.LoadScene(curScene);
    }
}
