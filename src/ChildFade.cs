using UnityEngine;
using DG.Tweening;

public class ChildFade : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        DOTween.Init();
        // Fades the first child's sprite to full opacity over five seconds, starting after a 1.5
        // second delay.
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1, 5).OnComplete(FadeComplete).SetDelay(1.5f);
    }
    void FadeComplete()
    {

    }
	// Update is called once per frame
	void Update () {
		
	}
}
