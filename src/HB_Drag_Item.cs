/*
 * Lets the player pull an item out of a scrolling list by swiping from this object and drop it on
 * a target area. A pointer down here arms a swipe; while the button is held, SwipeDedection
 * compares the cursor to the press point and, once a swipe in an enabled direction passes its
 * threshold, spawns a preFabInst clone into move, which Drags then keeps under the cursor. On
 * release EggsUp_Func either records the item's number in GameManager and removes it, or lets it
 * fall away.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HB_Drag_Item : MonoBehaviour, IPointerDownHandler
{
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwip;

    public ScrollRect srct;
    public GameObject preFabInst, move;
    bool objDrag;
    /// <summary>
    /// True blocks new spawns: set at start and after a spawn, cleared by a pointer down on this
    /// object.
    /// </summary>
    bool inst;
    /// <summary>
    /// Which swipe directions may pull an item out.
    /// </summary>
    public bool up, down, left, right;
    /// <summary>
    /// Armed by a pointer down and cleared by a spawn or a release; swipes are checked only while
    /// it is set.
    /// </summary>
    bool objGen;
    void Start()
    {
        // Nothing can spawn until the first pointer down on this object.
        inst = true;
        move = null;
    }

    void Update()
    {
        // Detection runs before Drags, so an item spawned this frame is moved from its
        // screen-pixel spawn position to the cursor's world point in the same frame.
        if (Input.GetMouseButton(0))
        {
            SwipeDedection();
            Drags();
        }

        // EggsUp_Func must run before move is cleared, as it needs the dragged item.
        if (Input.GetMouseButtonUp(0))
        {
            EggsUp_Func();
            srct.enabled = true;
            move = null;
            objGen = false;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Screen-pixel start of the swipe; SwipeDedection measures from here.
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objGen = true;
        objDrag = false;
        inst = false;
        OnDrag(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        srct.enabled = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (currentSwip.y < 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
        {           
        }
    }
    public void SwipeDedection()
    {
        if (objGen && !objDrag)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwip = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            if (!inst)
            {
                // Threshold example: Screen.height 1080 gives 1080 / 4 = 270 by integer division,
                // times -0.5 is -135, so the cursor must be more than 135 pixels below the press.
                if (down == true && currentSwip.y < Screen.height / 4 * -0.5f)
                {
                    // After normalizing, x between -0.5 and 0.5 keeps the swipe within 30 degrees
                    // of straight down.
                    currentSwip.Normalize();
                    //swipe down 
                    if (currentSwip.y < 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
                    {
                        Debug.Log("down swipe");

                        if (!inst)
                        {
                            // Setting inst and clearing objGen makes this press spawn at most one
                            // item.
                            inst = true;
                            objGen = false;
                            // Spawned at the cursor's pixel position and shrunk to 0.6 while
                            // dragged.
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }

                // Same test upward, using the same height-based threshold.
                if (up == true && currentSwip.y > Screen.height / 4 * 0.5f)
                {
                    currentSwip.Normalize();

                    //swipe up 
                    if (currentSwip.y > 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
                    {
                        Debug.Log("up swipe");

                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }

                // Horizontal swipes measure against Screen.width instead, e.g. 1920 wide needs
                // more than 240 pixels.
                if (left == true && currentSwip.x < Screen.width / 4 * -0.5f)
                {
                    currentSwip.Normalize();

                    //swipe left
                    if (currentSwip.x < 0 && currentSwip.y > -0.5f && currentSwip.y < 0.5f)
                    {
                        Debug.Log("left swipe");

                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            // Only a left swipe also sets objDrag.
                            objDrag = true;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }

                if (right == true && currentSwip.x > Screen.width / 4 * 0.5f)
                {
                    currentSwip.Normalize();

                    //swipe right
                    if (currentSwip.x > 0 && currentSwip.y > -1f && currentSwip.y < 1f)
                    {
                        Debug.Log("right swipe");

                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Moves the spawned item to the cursor's world point with z flattened to 0, and turns the
    /// ScrollRect off so the list doesn't scroll while an item is held.
    /// </summary>
    void Drags()
    {
        if (move != null)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 newPos = new Vector3(pos.x, pos.y, 0);
            move.transform.position = newPos;
            srct.enabled = false;
        }
    }
    public void EggsUp_Func()
    {
        // Acts only if this press spawned an item; an item with a tag other than Items or Items2
        // is left where it was released.
        if(inst)
        { 
        if (move != null)
        {
            if (move.transform.tag == "Items")
            {
                // Items drop zone: x strictly between -2.62 and 2.51 and y strictly between -2.66
                // and -0.09 in world units.
                if (move.transform.position.x > -2.62f)
                {
                    if (move.transform.position.x < 2.51f)
                    {
                        if (move.transform.position.y > -2.66f)
                        {
                            if (move.transform.position.y < -0.09f)
                            {
                                inst = false;
                                    // The clone's name must start with two digits; e.g. a prefab
                                    // named 05Cherry spawns 05Cherry(Clone), storing 5. Shorter or
                                    // non-numeric names make Substring or int.Parse throw.
                                    GameManager.Instance.Part_Val = int.Parse(move.transform.name.Substring(0, 2));

                                    if (move!=null)
                                {
                                    move.transform.position = new Vector2(0.03f, 3.46f);
                                    move.transform.localScale= new Vector2(1, 1);
                                    // The dropped item is removed; only the stored number remains.
                                    Destroy(move);
                                }
                                move = null;
                            }
                            else
                            {
                                // A miss: the item gets a gravity Rigidbody, a push along this
                                // object's back direction, shrinks to 0.5, spins a full turn in
                                // 0.5 s with Falling_S playing, and is destroyed after 1.5 s, the
                                // same steps as FallAway.
                                move.AddComponent<Rigidbody>();
                                move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10.0f);
                                move.GetComponent<Rigidbody>().useGravity = true;
                                move.transform.localScale = new Vector2(0.5f, 0.5f);
                                iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
                                GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
                                Destroy(move, 1.5f);
                            }
                        }
                        else
                        {
                            move.AddComponent<Rigidbody>();
                            move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10.0f);
                            move.GetComponent<Rigidbody>().useGravity = true;
                            move.transform.localScale = new Vector2(0.5f, 0.5f);
                            iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
                            Destroy(move, 1.5f);
                        }
                    }
                    else
                    {
                        move.AddComponent<Rigidbody>();
                        move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10.0f);
                        move.GetComponent<Rigidbody>().useGravity = true;
                        move.transform.localScale = new Vector2(0.5f, 0.5f);
                        iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
                        GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
                        Destroy(move, 1.5f);
                    }
                }
                else
                {
                    move.AddComponent<Rigidbody>();
                    move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10.0f);
                    move.GetComponent<Rigidbody>().useGravity = true;
                    move.transform.localScale = new Vector2(0.5f, 0.5f);
                    iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
                    Destroy(move, 1.5f);
                }
            }
            else  if (move.transform.tag == "Items2")
            {
                if (move.transform.position.x > -2.62f)
                {
                    if (move.transform.position.x < 2.51f)
                    {
                        if (move.transform.position.y > -0.59f)
                        {
                            if (move.transform.position.y < 1.09f)
                            {
                                inst = false;
                                GameManager.Instance.Bunty_Val = int.Parse(move.transform.name.Substring(0, 2));
                                if (move != null)
                                {
                                    move.transform.position = new Vector2(0.03f, 3.46f);
                                    move.transform.localScale = new Vector2(1, 1);
                                    Destroy(move);
                                }
                                move = null;
                            }
                            else
                            {
                                FallAway();
                            }
                        }
                        else
                        {
                            FallAway();
                        }
                    }
                    else
                    {
                        FallAway();
                    }
                }
                else
                {
                    FallAway();
                }
            }
        }
        }
    }
    /// <summary>
    /// Requires move to be non-null and a scene object named Falling_S with an AudioSource; move
    /// itself is cleared by Update after release while the falling object lives on for 1.5 s.
    /// </summary>
    void FallAway()
    {
        move.AddComponent<Rigidbody>();
        move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10.0f);
        move.GetComponent<Rigidbody>().useGravity = true;
        move.transform.localScale = new Vector2(0.5f, 0.5f);
        iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
        Destroy(move, 1.5f);
    }
}
