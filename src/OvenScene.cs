/*
 * Runs a four-step piping sequence for cupcake cream. Each PipingPress call is accepted only while
 * tappTime is true; it hides the hand indicator, bobs the piping, grows the cream chosen by tap,
 * and moves PipingHandle to the next spot. That move's OnComplete calls ProcessingTaps, which
 * advances tap and re-enables presses. The fourth press ends with PippingComplete, which removes
 * the handle and moves Fwd to x 2; Next loads OvenScene2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OvenScene : MonoBehaviour
{
    int tap;
    bool tappTime;

    // Use this for initialization
    void Start()
    {
        tap = 0;
        tappTime = true;
    }

    private void PipingPress()
    {
        if (tappTime == true)
        {
            GameObject.Find("Hand-Indicator").GetComponent<SpriteRenderer>().DOFade(0, 0);
            // Blocks further presses until the handle tween finishes, 2.4 s later (2.2 s delay
            // plus 0.2 s move).
            tappTime = false;
            GameObject.Find("Piping-White").transform.DOLocalMoveY(-0.74f, 0.2f);
            GameObject.Find("Piping-White").transform.DOLocalMoveY(-0.28f, 2f).SetDelay(0.2f);

            switch (tap)
            {
                case 0:
                    GameObject.Find("cup-cake-cream1").transform.DOScale(Vector3.one, 2).SetDelay(0.2f);
                    GameObject.Find("PipingHandle").transform.DOMove(new Vector3(-0.86f, 0.18f, 0), 0.2f).SetDelay(2.2f).OnComplete(ProcessingTaps);

                    break;
                case 1:
                    GameObject.Find("cup-cake-cream1 (1)").transform.DOScale(Vector3.one, 2).SetDelay(0.2f);
                    GameObject.Find("PipingHandle").transform.DOMove(new Vector3(1.16f, 0.18f, 0), 0.2f).SetDelay(2.2f).OnComplete(ProcessingTaps);
                    break;
                case 2:
                    GameObject.Find("cup-cake-cream1 (2)").transform.DOScale(Vector3.one, 2).SetDelay(0.2f);
                    GameObject.Find("PipingHandle").transform.DOMove(new Vector3(1.16f, 0.8f, 0), 0.2f).SetDelay(2.2f).OnComplete(ProcessingTaps);
                    break;
                // No ProcessingTaps is chained here, so tappTime stays false and later presses do
                // nothing.
                case 3:
                    GameObject.Find("cup-cake-cream1 (3)").transform.DOScale(Vector3.one, 2).SetDelay(0.2f).OnComplete(PippingComplete);
                    break;
            }
        }
    }

    private void ProcessingTaps()
    {
        tap++;
        tappTime = true;
    }

    private void PippingComplete()
    {
        Destroy(GameObject.Find("PipingHandle"));
        GameObject.Find("Fwd").transform.DOMoveX(2, 0.5f);
    }

    private void Next()
    {
        SceneManager.LoadScene("OvenScene2");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
