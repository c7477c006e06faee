using UnityEngine;
using DG.Tweening;
public class LinerFadeAnimation : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Fades to 0 in 0.5 s and back in 0.5 s, looping forever. Needs a SpriteRenderer.
        gameObject.GetComponent<SpriteRenderer>().DOFade(0, .5f).SetLoops(-1, LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
