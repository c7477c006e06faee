/*
 * Runs a step-by-step cupcake decorating scene: choosing a liner and cream, piping a seven-layer
 * frosting swirl, tracing frosting lines, and adding toys and toppings, until an ad is shown and
 * EatScript1 is attached. Scene objects are looked up by name each time they are needed, and
 * choices are stored on GameManager.Instance so that Start can restore them when cupcakeDone is
 * set. Most stages move a forward button onto the screen (small X) or off it (X of 12 or more).
 * Each stage starts the next through DOTween OnComplete callbacks. The fields step, pressed,
 * lineNumber and countSideTopping track progress between these callbacks, so the handlers have to
 * run in the order they chain to each other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Several private handlers have no caller in this class; the only name-based wiring shown is
/// through the tk2dButton ActionUp and ActionDown strings set below.
/// </summary>
public class SetupCupcakeFoundation : MonoBehaviour
{
    [SerializeField] private GameObject colorbarx;
    [SerializeField]
    Sprite[] CupcakeBack;
    [SerializeField]
    Sprite[] CupcakeFront;

    [SerializeField]
    GameObject cupcakePannel;

    [SerializeField]
    GameObject cupcakePannel2Button;

    [SerializeField]
    GameObject cupcakePannel1;

    [SerializeField]
    Sprite[] CakeCream;
    public bool cupcakeDone;


    int part;
    int step;
    int finishedStep;

    bool pressed;

    int length;

    int temStep;




    /// <summary>
    /// Indexed by colour (button value minus one). Each entry's mySprite needs at least 13 sprites,
    /// because layer 0 reads index 12.
    /// </summary>
    public ImageStruct[] PoopLayers;
    /// <summary>
    /// Needs at least seven objects, one per piping step 0 to 6. Each one's first child holds the
    /// second sprite for that layer.
    /// </summary>
    public GameObject[] LayerObject;

    [SerializeField] GameObject[] Step1;
    [SerializeField] GameObject[] Step2;

    [SerializeField] Sprite[] CupcakeToys;
    [SerializeField] GameObject ToysPannel;

    [SerializeField]
    Sprite[] frontToppingSprites;
    [SerializeField] GameObject frontToppingButton;

    [SerializeField] GameObject frontToppingPannel;

    /// <summary>
    /// Guide lines for the second piping pass. They are indexed by lineNumber from 0 to 6, so at
    /// least seven are needed, and WhiteLines must be at least as long.
    /// </summary>
    [SerializeField] GameObject[] Lines;

    [SerializeField] GameObject[] WhiteLines;

    int lineNumber;
    [SerializeField] GameObject pipping2;

    [SerializeField] GameObject ToppingcolorsPannel;

    [SerializeField] GameObject ToppingColorsBtn;

    [SerializeField] GameObject ToppingFinalPannel;

    [SerializeField] Sprite[] SideSprites;

    int countSideTopping;

    [SerializeField] GameObject sideToppingPannel;

    

    void Start()
    {

        // Resets the counters and gates, so the first colour press starts at layer 0 and the first
        // guide line is index 0.
        countSideTopping = 0;

        lineNumber = 0;
        pressed = true;
        step = 0;
        part = 0;

        if (pipping2)
        {
            pipping2.SetActive(false);
        }

        // Restores the liner and cream saved earlier, so Liner and Cream must be valid indexes
        // into these sprite arrays.
        if (cupcakeDone==true)
        {
            GameObject.Find("1Cup").GetComponent<SpriteRenderer>().sprite = CupcakeBack[GameManager.Instance.Liner];
            GameObject.Find("2Cup").GetComponent<SpriteRenderer>().sprite = CupcakeFront[GameManager.Instance.Liner];


            GameObject.Find("BC (1)").GetComponent<SpriteRenderer>().sprite = CakeCream[GameManager.Instance.Cream];
        }

        GameManager.Instance.complete_check1 = false;

        // Hides each guide line and its white counterpart at the same index, so WhiteLines must
        // have at least as many entries as Lines. A Lines array of two or fewer skips this setup.
        if (Lines.Length>2)
        {
            for (int i = 0; i < Lines.Length; i++)
            {
                Lines[i].SetActive(false);
                WhiteLines[i].SetActive(false);
                Lines[i].AddComponent<LinerFadeAnimation>();
            }
        }


    }

    public void cupcakeTime()
    {

        cupcakePannel.SetActive(true);
        // Destroying after 0.1 s, rather than at once, leaves the objects in place for the rest of
        // this frame.
        GameObject.Destroy(GameObject.Find("ImageCupcakeBtn"),0.1f);
        GameObject.Destroy(GameObject.Find("ImageHand"), 0.1f);
    }
    public void ButtonClick(int val)
    {
        // Saved so that Start can re-apply this liner when the scene loads with cupcakeDone set.
        GameManager.Instance.Liner = val;

        print("" + val);
        GameObject.Find("MainCupcakeObject").transform.DOMoveX(0f, 0.5f);

        GameObject.Find("1Cup").GetComponent<SpriteRenderer>().sprite = CupcakeBack[val];
        GameObject.Find("2Cup").GetComponent<SpriteRenderer>().sprite = CupcakeFront[val];

        // The 0.5 s delay matches the length of the cupcake slide above, so the cake moves in
        // after the cup arrives.
        GameObject.Find("BC").transform.DOMoveX(0f, 0.5f).SetDelay(0.5f);

       
    }

    void ClickBakedCupcake()
    {
        // Disabling the button first stops a second press from starting another drop tween.
        GameObject.Find("BC").GetComponent<tk2dButton>().enabled=false;
        GameObject.Find("BC").transform.DOMoveY(-2.25f, 0.5f).SetDelay(0.5f);
        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        // A duration of 0 places fwd1 at once. NextThing undoes this by moving it back to X 12.
        GameObject.Find("fwd1").transform.DOMoveX(2f, 0).SetDelay(0);

    }
    void NextThing()
    {
        cupcakePannel.SetActive(false);
        cupcakePannel2Button.SetActive(true);

        GameObject.Find("fwd1").transform.DOMoveX(12f, 0).SetDelay(0);

    }

    public void CreamTime()
    {
        cupcakePannel2Button.SetActive(false);
        cupcakePannel1.SetActive(true);

    }

    public void SelectCream(int crm)
    {

        GameManager.Instance.Cream = crm;
        // Turns on the first child of LineDrawer once a cream is chosen.
        GameObject.Find("LineDrawer").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("BC (1)").GetComponent<SpriteRenderer>().sprite = CakeCream[crm];
        cupcakePannel1.SetActive(false);
    }

    void CompleteMask()
    {
        print("CompleteMask");
        GameObject.Find("fwd2").transform.DOMoveX(2f, 0).SetDelay(0);

        // Setting None makes the cream sprite ignore sprite masks, so it shows in full.
        GameObject.Find("BC (1)").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;


    }

    void NextThing2()
    {
        GameObject.Find("fwd2").transform.DOMoveX(12f, 0).SetDelay(0);
        GameObject.Destroy(GameObject.Find("Spoon"), 0.1f);

        string SceneName = string.Empty;
        // CupCake values 1, 2 and 3 map to the three scene names. Any other value leaves SceneName
        // empty.
        switch (GameManager.Instance.CupCake)
        {
            case 1:
                SceneName = "Sc2Cupcake";
                break;
            case 2:
                SceneName = "Sc2Cupcake 1";
                break;
            case 3:
                SceneName = "Sc2Cupcake 2";
                break;
        }


        SceneManager.LoadScene(SceneName);

    }



    public void Colros(int clr)
    {
        // The pressed gate lets only one piping sequence run at a time. ResetStep reopens it after
        // the full return tween.
        if (pressed)
        {
            print("Pressed");
            StartCoroutine(Pipping(clr));
            pressed = false;
        }
    }

    IEnumerator Pipping(int clr)
    {
        // Buttons are numbered from 1, so clr 1 selects PoopLayers[0].
        int colorIndex = clr - 1;

        // Waits one frame before touching the scene objects.
        yield return null;

        // part is set to 0 in Start and is not changed in this class, so this always shows the
        // first child.
        GameObject.Find("PipingWhite").transform.GetChild(part).gameObject.SetActive(true);

        GameObject.Find("PipingWhite").transform.DOMoveX(-1.64f, 1.5f);
        GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Play();

        LayerObject[step].SetActive(true);

        
        

        


        
        // For step s in 0 to 5, the layer gets mySprite[12 - 2s] and its child gets mySprite[11 -
        // 2s]. For example, step 2 uses 8 and 7. Step 6 uses index 0 for both. The values written
        // to length and temStep are not read back in this class.
        switch (step)
        {
            case 0:

                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;

                
                
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[12];
                    temStep++;
                

              LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[11];
               
                break;
            case 1:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;
                
               
              
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[10];
                    temStep++;
               

                LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[9];

                break;
            case 2:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;



                
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[8];
                    temStep++;
                

                LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[7];
                break;
            case 3:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;



               
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[6];
                    temStep++;
                

             LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[5];
                break;
            case 4:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;

                

                LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[3];
               
                    temStep++;
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[4];
               

               

                break;
            case 5:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;



               
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[2];
                    temStep++;
                

                LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[1];
                break;
            case 6:
                length = PoopLayers[step].mySprite.Length;
                temStep = step + 1;



                LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[0];


               

                   temStep++;
                    LayerObject[step].GetComponent<SpriteRenderer>().sprite = PoopLayers[colorIndex].mySprite[0];
                

                

                // DOFade to alpha 1 with zero duration and a 2 s delay acts as a timer: the star
                // appears and DonePooping starts the line-frosting pass.
                GameObject.Find("star").GetComponent<SpriteRenderer>().DOFade(1f,0f).SetDelay(2f).OnComplete(DonePooping);
                GameObject.Find("star").GetComponent<JumpOver>().enabled = true;
                GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Stop();
                break;
        }


        // Gives the piping bag's 1.5 s slide time to finish before the layer is fully revealed.
        yield return new WaitForSeconds(2f);

        // The last layer (step 6) has no return tween: DonePooping deactivates PipingWhite on the
        // star's 2-second delay, which may end after this wait.
        if (step < 6 && GameObject.Find("PipingWhite"))
        {
            GameObject.Find("PipingWhite").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("PipingWhite").transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("PipingWhite").transform.DOMoveX(1f, 1.5f).OnComplete(CompleteStep);

        }
       
       
        // Switching the layer and its child to unmasked drawing makes them stay fully visible
        // after the piping pass.
        LayerObject[step].GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;

        LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;

        // finishedStep records the last layer drawn. step itself only advances later, in
        // ResetStep.
        finishedStep = step;
        
    }
    void DonePooping()
    {
        Debug.Log("done pooping");
        pipping2.SetActive(true);
        // Deactivating PipingWhite means later GameObject.Find calls for that name return null.
        GameObject.Find("PipingWhite").SetActive(false);


        GameObject.Find("BrustconeStars (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BrustconeStars (1)").GetComponent<AudioSource>().Play();

        // lineNumber is still 0 here, so this shows the first guide line.
        LinesActive();
    }

    void CompleteStep()
    {
        GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Stop();
        // Swaps the piping bag's children back to the state they had before the return slide in
        // Pipping.
        GameObject.Find("PipingWhite").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("PipingWhite").transform.GetChild(1).gameObject.SetActive(false);

        LayerObject[step].gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;


        // Raises the piping bag to a fixed height for the next layer, from 1.31 after layer 0 up
        // to 3.6 after layer 5. ResetStep then unlocks the next press. Pipping only starts this
        // return for steps below 6.
        switch (step)
        {
            case 0:
                GameObject.Find("PipingWhite").transform.DOMoveY(1.31f, 0.5f).OnComplete(ResetStep);
                break;
            case 1:
                GameObject.Find("PipingWhite").transform.DOMoveY(1.6f, 0.5f).OnComplete(ResetStep);
                break;
            case 2:
                GameObject.Find("PipingWhite").transform.DOMoveY(2.2f, 0.5f).OnComplete(ResetStep);
                break;
            case 3:
                GameObject.Find("PipingWhite").transform.DOMoveY(2.7f, 0.5f).OnComplete(ResetStep);
                break;
            case 4:
                GameObject.Find("PipingWhite").transform.DOMoveY(3.2f, 0.5f).OnComplete(ResetStep);
                break;
            case 5:
                GameObject.Find("PipingWhite").transform.DOMoveY(3.6f, 0.5f).OnComplete(ResetStep);
                break;
            case 6:
                GameObject.Find("PipingWhite").transform.DOMoveY(4f, 0.5f).OnComplete(ResetStep);
                break;
        }


    }

    void ResetStep()
    {
        // Advancing step here, and not in Pipping, keeps the switch in CompleteStep and the layer
        // indexes on the layer that just finished.
        step++;
        pressed = true;

    }



    void CompleteStep2()
    {
        // Fixes the just-traced white line as fully visible. ButtonAnim had limited it to inside
        // the mask while the bag moved.
        WhiteLines[lineNumber].GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;

        GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Stop();
        pipping2.transform.GetChild(0).gameObject.SetActive(false);

        

        switch (lineNumber)
        {
            case 0:
                GameObject.Find("PipingWhite2").transform.DOMoveY(1f, 0.5f).OnComplete(ResetStep2);
                break;
            case 1:
                GameObject.Find("PipingWhite2").transform.DOMoveY(1.2f, 0.5f).OnComplete(ResetStep2);
                break;
            case 2:
                GameObject.Find("PipingWhite2").transform.DOMoveY(1.8f, 0.5f).OnComplete(ResetStep2);
                break;
            case 3:
                GameObject.Find("PipingWhite2").transform.DOMoveY(2.2f, 0.5f).OnComplete(ResetStep2);
                break;
            case 4:
                GameObject.Find("PipingWhite2").transform.DOMoveY(2.7f, 0.5f).OnComplete(ResetStep2);
                break;
            case 5:
                GameObject.Find("PipingWhite2").transform.DOMoveY(3.2f, 0.5f).OnComplete(ResetStep2);
                break;
            case 6:
                GameObject.Find("PipingWhite2").transform.DOMoveY(3.4f, 0.5f).OnComplete(EndsFrosting);
                break;
        }
    }

    void EndsFrosting()
    {
        GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Stop();
        print("frostDone");
 
        // Sliding back first and showing the topping panel only when the slide ends keeps the
        // panel from opening while the bag is still moving.
        pipping2.transform.DOMoveX(1.25f, 1f).OnComplete(FrontToppingBtn);

        GameObject.Find("BrustconeStars (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BrustconeStars (1)").GetComponent<AudioSource>().Play();

        Lines[lineNumber].SetActive(false);
        // After the final line lineNumber becomes 7, past the last guide line, and nothing in this
        // flow reads Lines at that index.
        lineNumber++;
    }
    void NextThing1()
    {
        print("The Next Level");

        // Hides every object in the Step1 group at once.
        for (int i = 0; i < Step1.Length; i++)
        {
            Step1[i].SetActive(false);
        }

       
        


    }
    void FrontToppingBtn()
    {
        frontToppingPannel.SetActive(true);
        pipping2.SetActive(false);
    }

    void ResetStep2()
    {
       
            pipping2.transform.DOMoveX(1.25f, 1f).OnComplete(LinesActive);
            Lines[lineNumber].SetActive(false);
            lineNumber++;
            

      

    }

    void LinesActive()
    {
        Lines[lineNumber].SetActive(true);
        pipping2.GetComponent<tk2dButton>().enabled = true;
        // Routes the bag's release to ButtonAnim by name. itemNumber is set to the one-based
        // number of the current line.
        pipping2.GetComponent<tk2dButton>().ActionUp = "ButtonAnim";

        pipping2.GetComponent<tk2dButton>().itemNumber = lineNumber+1;

    }

    void ButtonAnim(int x)
    {
        
        GameObject.Find("Sounds_cream").GetComponent<AudioSource>().Play();
        // Disabled until LinesActive runs again, so one press traces exactly one line.
        pipping2.GetComponent<tk2dButton>().enabled = false;
        pipping2.transform.GetChild(0).gameObject.SetActive(true);

        // VisibleInsideMask shows the white line only where a sprite mask covers it while the bag
        // moves. CompleteStep2 later sets it to None.
        WhiteLines[lineNumber].GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;

        WhiteLines[lineNumber].SetActive(true);

        pipping2.transform.DOMoveX(-1.45f, 1f).OnComplete(CompleteStep2);

       


    }

    

    void BubbleButton()
    {
        ToysPannel.SetActive(true);
        // A zero-length fade hides the hand indicator at once, without deactivating it.
        GameObject.Find("Hand-Indicator").GetComponent<SpriteRenderer>().DOFade(0f,0f);

    }

    public void SelectToy(int toy)
    {
        GameObject.Find("Toy").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Toy").GetComponent<SpriteRenderer>().sprite = CupcakeToys[toy];
        // Each toy pick moves the forward button on screen, so picking again only swaps the
        // sprite.
        GameObject.Find("fwd1").transform.DOMoveX(2.3f, 0.5f);

    }

    void NextThingBubble()
    {
        ToysPannel.SetActive(false);

        GameObject.Destroy(GameObject.Find("ColorBtn"));

        GameObject.Find("BackBubble").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("BackBubble").transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;

        // Wires the bubble's press to pressedBubble by name. That handler then disables this
        // button.
        GameObject.Find("BackBubble").GetComponent<tk2dButton>().ActionDown = "pressedBubble";

       
        GameObject.Find("fwd1").transform.DOMoveX(12.3f, 0.5f);

    }

    void pressedBubble()
    {
        GameObject.Find("BackBubble").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBubble").transform.DOLocalMoveY(1.78f, 0.5f);
        // The 0.5 s delay lets the move above finish before the punch. The single vibrato with
        // near-zero elasticity gives one bounce, and then Distor runs.
        GameObject.Find("BackBubble").transform.DOPunchScale(Vector3.one, 0.3f, 1, 0.01f).SetDelay(0.5f).OnComplete(Distor);
    }

    void Distor()
    {
        // Removes the _2dxFX_Liquid component from the bubble once its bounce is done.
        GameObject.Destroy(GameObject.Find("BackBubble").GetComponent<_2dxFX_Liquid>());
        GameObject.Find("fwd2").transform.DOMoveX(2.3f, 0.5f);

    }

    void NextThing21()
    {
        frontToppingButton.SetActive(true);
        GameObject.Find("fwd2").transform.DOMoveX(12.3f, 0.5f);

    }
    void FrontToppingBtn1()
    {
        frontToppingButton.SetActive(false);

        // The check lets this run when pipping2 is not assigned in the Inspector.
        if (pipping2)
        {
            pipping2.SetActive(false);
        }
        
        frontToppingPannel.SetActive(true);
    }

    public void selectFrontTop(int sel)
    {
        // Zero-duration fade to full alpha makes the hidden cookie sprite appear at once.
        GameObject.Find("cookies1").GetComponent<SpriteRenderer>().DOFade(1f, 0f);
        GameObject.Find("cookies1").GetComponent<SpriteRenderer>().sprite = frontToppingSprites[sel];
        GameObject.Find("fwd1 (1)").transform.DOMoveX(2.2f, 0.5f);
    }

    void ColorButton()
    {
        colorbarx.SetActive(true);
    }

    void NextThing4()
    {
        ToppingcolorsPannel.SetActive(true);
        GameManager.Instance.TopingActive = true;

        GameObject.Find("fwd1 (1)").transform.DOMoveX(12.2f, 0.5f);
        // Re-targets the same forward button, so its next press runs NextThing5 and not this
        // handler.
        GameObject.Find("fwd1 (1)").GetComponent<tk2dButton>().ActionDown = "NextThing5";

    }
    void NextThing5()
    {
        GameObject.Find("fwd1 (1)").transform.DOMoveX(12.2f, 0.5f);

        print("Next Five");
        ToppingcolorsPannel.SetActive(false);
        // Clears the flag that NextThing4 set, leaving TopingActive true only while the colour
        // panel is open.
        GameManager.Instance.TopingActive = false;

        ToppingFinalPannel.SetActive(true);

    }
    void ColorTopping(int toppingClr)
    {

        // toppingClr is a zero-based child index of ColorsParent, unlike ToppingFinal and
        // SelectSideTopping, which subtract one. Every child of that group is switched on.
        for (int i = 0; i < GameObject.Find("ColorsParent").transform.GetChild(toppingClr).transform.childCount; i++)
        {
            GameObject.Find("ColorsParent").transform.GetChild(toppingClr).transform.GetChild(i).gameObject.SetActive(true);
        }

        GameObject.Find("fwd1 (1)").transform.DOMoveX(2.2f, 0.5f);
    }

    void ToppingFinal(int final)
    {

        // UnityEngine.Random.Range with floats can return either end value, so copies land with X
        // in [-1, 1] and Y in [-2, 3].
        float x = UnityEngine.Random.Range(-1f, 1f);
        float y = UnityEngine.Random.Range(-2f, 3f);

        // Each call adds one more copy of the chosen template. final 3 copies child 2 of Toppings.
        Instantiate(GameObject.Find("Toppings").transform.GetChild(final - 1).gameObject, new Vector3(x, y), Quaternion.identity);

        GameObject.Find("fwd1 (1)").transform.DOMoveX(2.2f, 0.5f);

        // The next forward press now leads to Next11 and the side-topping panel.
        GameObject.Find("fwd1 (1)").GetComponent<tk2dButton>().ActionDown = "Next11";

    }

    void Next11()
    {
        GameObject.Destroy(GameObject.Find("Panel (4)"));
        sideToppingPannel.SetActive(true);
    }

    void NextThingBubbleEnds()
    {

        GameObject.Destroy(GameObject.Find("Panel (3)"));
        GameObject.Find("fwd1 (1)").transform.DOMoveX(12.2f, 0f);
        GameObject.Find("FinalButtons").transform.GetChild(0).gameObject.SetActive(true);
      
        AdsHandler.Instance.ShowUnityAd();
        // Adds EatScript1 to the object named SetupCupcakeFoundation, which starts the eating
        // stage.
        GameObject.Find("SetupCupcakeFoundation").AddComponent<EatScript1>();
        // Removing the bubble's button and collider stops it from taking any more presses.
        GameObject.Destroy(GameObject.Find("BackBubble").GetComponent<tk2dButton>());
        GameObject.Destroy(GameObject.Find("BackBubble").GetComponent<BoxCollider>());
    }

    void SelectSideTopping(int Number)
    {

        // Fills ObjectSelect children 0 to 7 in order, one per pick. Number is one-based, so
        // Number 1 uses SideSprites[0].
        if (countSideTopping <= 7)
        {
            GameObject.Find("fwd1 (1)").transform.DOMoveX(12.2f, 0.5f);
            Debug.Log("" + countSideTopping);
            GameObject.Find("ObjectSelect").transform.GetChild(countSideTopping).gameObject.GetComponent<SpriteRenderer>().sprite = SideSprites[Number - 1];
            countSideTopping++;

        }

        // The pick that moves the count from 7 to 8 fills the last slot and also runs this
        // finishing block in the same call.
        if (countSideTopping == 8)
        {
            print("doneTopping");
           
            GameObject.Destroy(GameObject.Find("PipingWhite"));
            sideToppingPannel.SetActive(false);
            GameObject.Find("FinalButtons").transform.GetChild(0).gameObject.SetActive(true);
            AdsHandler.Instance.ShowUnityAd();
            GameObject.Destroy(GameObject.Find("Panel (3)"));
            GameObject.Find("SetupCupcakeFoundation").AddComponent<EatScript1>();

        }

    }
    void Update()
    {
    }
    /// <summary>
    /// Unity does not serialize nested arrays directly, so each colour's sprite list is wrapped in
    /// this struct to make PoopLayers editable in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct ImageStruct
    {
        public Sprite[] mySprite;
    }
}
