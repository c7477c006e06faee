/*
 * Plays a fixed sequence of ingredient animations using DOTween tweens, sounds and particle
 * effects, then loads the oven scene. Each coroutine animates one ingredient, reveals its layer in
 * the bowl, destroys the ingredient and slides the next one in. The order is baking powder, flour,
 * egg, butter, sugar, salt (finished by SaltDone), water, machine, then the forward button. Every
 * object is looked up by name at the moment of use, so a step run after its object was destroyed
 * gets null from GameObject.Find and throws.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MixingScene : MonoBehaviour
{

    /// <summary>
    /// Layers faded out when the machine step shows the final mix. Each entry needs a
    /// SpriteRenderer.
    /// </summary>
    [SerializeField]
    private GameObject[] FinalLayersBefore;

    // Use this for initialization
    void Start()
    {
      
    }

    IEnumerator BakinPowderIn()
    {
        // The coroutine runs synchronously up to its first yield, so yielding here makes the
        // tweens start on the following frame.
        yield return null;

        GameObject.Find("baking-powder").transform.DOMove(new Vector3(-0.1483609f, 0.08360693f, 0), 0.5f);
        // The rotation is delayed 0.5 s so it begins as the 0.5 s move ends. The 1 s wait below
        // covers both.
        GameObject.Find("baking-powder").transform.DORotate(new Vector3(0, 0, -80.24f), 0.5f, RotateMode.Fast).SetDelay(0.5f);
        yield return new WaitForSeconds(1);
        GameObject.Find("Flour_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("baking-powder").transform.DOMove(new Vector3(-0.1483609f, 1.083607f, 0), 0.5f);
        GameObject.Find("bpp").GetComponent<ParticleSystem>().Play();
        // The layer fades in over 2 s while the particles play, and the 3 s wait lets it finish
        // before cleanup.
        GameObject.Find("baking-powderl").GetComponent<SpriteRenderer>().DOFade(1, 2);

        yield return new WaitForSeconds(3);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("baking-powder"));
        // Moves flour2 to the same spot that plateEgg and plateButter are later moved to, lining
        // up the next ingredient.
        GameObject.Find("flour2").transform.DOMove(new Vector3(-2.09f, 0.5665718f, 0), 0.5f);
        GameObject.Find("Flour_Sound").GetComponent<AudioSource>().Stop();
    }

    IEnumerator FlourIn()
    {
        yield return null;
        GameObject.Find("flour2").transform.DOMove(new Vector3(-1.1483608f, 0.08360693f, 0), 0.5f);
        GameObject.Find("flour2").transform.DORotate(new Vector3(0, 0, -80.24f), 0.5f, RotateMode.Fast).SetDelay(0.5f);
        yield return new WaitForSeconds(1);
        GameObject.Find("Flour_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("flour2").transform.DOMove(new Vector3(-1.5148361f, 1.083607f, 0), 0.5f);
        GameObject.Find("fp").GetComponent<ParticleSystem>().Play();
        GameObject.Find("bowl-flour").GetComponent<SpriteRenderer>().DOFade(1, 2);

        yield return new WaitForSeconds(3);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("flour2"));
        GameObject.Find("plateEgg").transform.DOMove(new Vector3(-2.09f, 0.5665718f, 0), 0.5f);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Flour_Sound").GetComponent<AudioSource>().Stop();
    }

    IEnumerator EggIn()
    {
        yield return null;
        // The second local move is delayed 0.5 s so it starts when the first ends, while the scale
        // grows during the first 0.5 s.
        GameObject.Find("eggInPlate").transform.DOLocalMove(new Vector3(0.32f, -1.31f, 0), 0.5f);
        GameObject.Find("eggInPlate").transform.DOLocalMove(new Vector3(2f, 0.1f, 0), 0.5f).SetDelay(0.5f);
        GameObject.Find("eggInPlate").transform.DOScale(new Vector3(1.7f, 1.7f, 1), 0.5f);
        yield return new WaitForSeconds(1.5f);
        // Zero-duration fades swap sprites at once: the plate egg hides and egg3 appears, while
        // egg3 (1) fades in over 1 s. egg3 (1) is hidden again 0.5 s later, when egg1 starts
        // fading in.
        GameObject.Find("eggInPlate").GetComponent<SpriteRenderer>().DOFade(0, 0);
        GameObject.Find("egg3").GetComponent<SpriteRenderer>().DOFade(1, 0);
        GameObject.Find("egg3 (1)").GetComponent<SpriteRenderer>().DOFade(1, 1);
        GameObject.Find("Egg").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("plateEgg"));
        GameObject.Find("egg1").GetComponent<SpriteRenderer>().DOFade(1, 1);
        GameObject.Find("egg3 (1)").GetComponent<SpriteRenderer>().DOFade(0, 0);
        Destroy(GameObject.Find("EggsObject"));
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("plateButter").transform.DOMove(new Vector3(-2.09f, 0.5665718f, 0), 0.5f);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
    }

    IEnumerator ButterIn()
    {
        yield return null;
        // DOMove is given butter's localPosition as its target. After 0.5 s, instant fades hide
        // butterp and show butter.
        GameObject.Find("butterp").transform.DOMove(GameObject.Find("butter").transform.localPosition, 0.5f);
        GameObject.Find("butterp").GetComponent<SpriteRenderer>().DOFade(0, 0).SetDelay(0.5f);
        GameObject.Find("butter").GetComponent<SpriteRenderer>().DOFade(1, 0).SetDelay(0.5f);
        yield return new WaitForSeconds(2);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("plateButter"));
        GameObject.Find("sugar-bowl").transform.DOMove(new Vector3(-2.1f, 0.76f, 0), 0.5f);
    }

    IEnumerator SugarIn()
    {
        yield return null;
        GameObject.Find("sugar-bowl").transform.DOMove(new Vector3(-0.1483609f, 0.08360693f, 0), 0.5f);
        GameObject.Find("sugar-bowl").transform.DORotate(new Vector3(0, 0, -80.24f), 0.5f, RotateMode.Fast).SetDelay(0.5f);
        yield return new WaitForSeconds(1);
        GameObject.Find("sugar-bowl").transform.DOMove(new Vector3(-0.1483609f, 1.083607f, 0), 0.5f);
        GameObject.Find("fp (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("sugl").GetComponent<SpriteRenderer>().DOFade(1, 2);
        GameObject.Find("sugb").GetComponent<SpriteRenderer>().DOFade(0, 2);
        yield return new WaitForSeconds(3);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("sugar-bowl"));
        GameObject.Find("salt0").transform.DOMove(new Vector3(-2.09f, 1f, 0), 0.5f);
    }

    IEnumerator SaltIn()
    {
        yield return null;
        GameObject.Find("salt0").transform.DOMove(new Vector3(0.83f, 0.59f, 0), 0.5f);
        // The rotation acts on salt1, while both moves act on salt0.
        GameObject.Find("salt1").transform.DORotate(new Vector3(0, 0, 180), 0.5f, RotateMode.Fast).SetDelay(0.5f);
        yield return new WaitForSeconds(1);
        GameObject.Find("Salt").GetComponent<AudioSource>().Play();
        // Five yoyo loops of 0.2 s give about 1 s of shaking, after which SaltDone runs. The
        // coroutine itself ends here without waiting for it.
        GameObject.Find("salt0").transform.DOMove(new Vector3(0.83f, 0, 0), 0.2f).SetEase(Ease.InElastic).SetLoops(5, LoopType.Yoyo).OnComplete(SaltDone);
        GameObject.Find("salt").GetComponent<SpriteRenderer>().DOFade(1, 2);
    }
    /// <summary>
    /// Completion callback of the salt shake. It removes salt0, plays the task particles and slides
    /// water1 in, continuing the chain that the other steps continue inside their coroutines.
    /// </summary>
    void SaltDone()
    {
       
        Destroy(GameObject.Find("salt0"));
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("water1").transform.DOMoveX(2f, 0.5f);
    }

    IEnumerator WaterIn()
    {
        yield return null;
        // Timing: 0.5 s tilt, then 1.5 s of pouring while Milk fades in over 1 s, then a 0.5 s
        // tilt back. Cleanup runs 2.5 s after the start.
        GameObject.Find("water1").transform.DOMove(new Vector3(0.88f, 0.81f, 0), 0.5f);
        GameObject.Find("PSW").GetComponent<ParticleSystem>().Play();
        GameObject.Find("water1").transform.DORotate(new Vector3(0, 0, 68.6f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Milk").GetComponent<SpriteRenderer>().DOFade(1f, 1f);
        GameObject.Find("Water2").GetComponent<AudioSource>().Play();
        GameObject.Find("water1").transform.DOMove(new Vector3(0.88f, 1.41f, 0), 0.5f);
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("water1").transform.DORotate(new Vector3(0, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("water1"));
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Machine").transform.DOMoveX(2f, 0.5f);
    }

    IEnumerator MachineIn()
    {
        GameObject.Find("blender").GetComponent<AudioSource>().Play();
        yield return null;
        Destroy(GameObject.Find("Arrow"));
        GameObject.Find("Machine").transform.DOMove(new Vector3(0.45f, 0.39f, 0), 0.5f);
        GameObject.Find("FinalLayer").GetComponent<SpriteRenderer>().DOFade(1, 0);
        // Each earlier layer fades out over 0.5 s, while FinalLayer appears instantly.
        for(int i = 0; i< FinalLayersBefore.Length; i++)
        {
            FinalLayersBefore[i].GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
        }

        // Shows MixiSprite's sprites in order, waiting 0.5 s before each one. With 6 sprites the
        // last appears 3 s in, and the machine is removed 4 s after that.
        for (int i = 0; i < GameObject.Find("FinalLayer").GetComponent<MixiSprite>().MySprites.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("FinalLayer").GetComponent<SpriteRenderer>().sprite = GameObject.Find("FinalLayer").GetComponent<MixiSprite>().MySprites[i];

        }
        yield return new WaitForSeconds(4f);
        Destroy(GameObject.Find("Machine"));
        GameObject.Find("fwdBTN").transform.DOMoveX(2f, 0.5f);
        GameObject.Find("blender").GetComponent<AudioSource>().Stop();
    }

    IEnumerator fwdBTN()
    {
        yield return null;
        // The button hides instantly and its tk2dButton is disabled, so it stops responding during
        // the 2 s transition.
        GameObject.Find("fwdBTN").GetComponent<SpriteRenderer>().DOFade(0, 0);
        AdsHandler.Instance.ShowIntestitialAdmob();
        GameObject.Find("fwdBTN").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("fwdBTN").transform.DOMoveX(13.624423f, 0f).SetDelay(0.3f);
        // Needs a LoadingCanvas prefab in a Resources folder with a FadeScreen component. Its 2 s
        // fade matches the wait before OvenScene loads.
        GameObject loading = Instantiate(Resources.Load("LoadingCanvas") as GameObject);
        loading.GetComponent<FadeScreen>().FadeInLoadingScreen(2f);

        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("OvenScene");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
