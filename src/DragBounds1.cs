/*
 * Lets touches drag two hand objects, named HandL1 and HandR2, along fixed lines. Update casts a
 * ray from the main camera for every touch, and a hit on either hand is handled by touch phase.
 * Began records a stretch distance and can play a sound, Moved repositions the hand under BoundOn
 * and the two bound flags, and Ended stops the sound. The transforms moved are the hit hands, not
 * this object. VisibleLayer and NotVisibleLayer toggle the sprites of the mixing layers MBMix1 and
 * MBMix3, which are looked up by name.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

/// <summary>
/// Unity adds a BoxCollider automatically when this component is added to an object that lacks one.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragBounds1 : MonoBehaviour
{
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    //to keep copy of the distance between mouse position and object pivot.
    private Vector3 screenPoint;
    /// <summary>
    /// Set when a touch begins, from this object's position minus the touch's world point at depth
    /// 11.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// When set, a dragged hand is locked to the vertical line x = BoundOn.x.
    /// </summary>
    public bool BoundonX;
    /// <summary>
    /// When set, a dragged hand is locked to the horizontal line y = BoundOn.y; if both flags are
    /// set, this lock runs second and its position wins.
    /// </summary>
    public bool BoundonY;

    /// <summary>
    /// A zero vector turns off all hand movement, because both Moved branches require BoundOn to be
    /// non-zero.
    /// </summary>
    public Vector3 BoundOn;
    public Vector2 ClampValueOnY;

    /// <summary>
    /// Playback needs an AudioSource on this object; Start adds one only when mouseDownItemSound is
    /// assigned.
    /// </summary>
    public bool isOnDownSoundPlay;
    public AudioClip mouseDownItemSound;

    public LayerMask TouchInputMask;

    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;

    public Vector3 initialMousePos;
    public Vector3 endMousePos;
    private Vector3 v3Pos;
    private Vector3 distMain;
    private Vector3 newDist;

    private float ratios;
    
    /// <summary>
    /// p1 is the common end of both stretch measurements: p2 is used for the left hand, p3 for the
    /// right.
    /// </summary>
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;

    public GameObject LayerForStretchs;


    /// <summary>
    /// Holds the distance from the last MeasureLeftStretch or MeasureRightStretch call.
    /// </summary>
    private float dist;

    private bool fullPower;


    // Use this for initialization
    private void Start()
    {
        /// add auto the audio source component to prevent error
        if (mouseDownItemSound != null){gameObject.AddComponent<AudioSource>();}
    }

    // Update is called once per frame
    private void Update()
    {


        // Frames without touches leave touchList and touchesOld as they were.
        if (Input.touchCount > 0)
        {

            // Keeps the previous frame's list so that objects which disappear can be detected
            // after the touches are processed.
            touchesOld = new GameObject[touchList.Count];
            touchList.CopyTo(touchesOld);
            touchList.Clear();


            foreach (var touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                // Rays reach at most 100 units and use the default raycast layers; only hits named
                // HandL1 or HandR2 go further.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.transform.name == "HandL1" || hit.transform.name == "HandR2")
                    {
                        Debug.Log(" ");
                        switch (touch.phase)
                        {
                                
                            case TouchPhase.Began:
                                // Uses depth 11 from the camera, the same depth used while moving,
                                // so the begin and move points lie on the same plane.
                                offset = gameObject.transform.position -
                                         Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,
                                             touch.position.y,
                                             11));
                                if (hit.transform.name == "HandL1")
                                {
                                    MeasureLeftStretch();
                                }

                                if (hit.transform.name == "HandR2")
                                {
                                    MeasureRightStretch();
                                }
                                /// for drag start sound play the unity audio clip.
                                if (isOnDownSoundPlay)
                                {
                                    gameObject.GetComponent<AudioSource>().PlayOneShot(mouseDownItemSound);
                                }

                                break;


                            case TouchPhase.Moved:

                                // The world point is used without offset, so the hand's free axis
                                // jumps to the finger.
                                var curScreenPoint = new Vector3(touch.position.x, touch.position.y,
                                    11);
                                var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
                                
                                
                                if (hit.transform.name == "HandL1" && !BoundOn.Equals(Vector3.zero))
                                {
                                    // Locks the hand to the vertical line x = BoundOn.x. It
                                    // follows the finger only while the finger's y is below 0, so
                                    // the hand stays below y = 0.
                                    if (BoundonX)
                                    {
                                        curPosition.x = BoundOn.x;
                                        if (curPosition.y < 0)
                                        {
                                            hit.transform.position = curPosition;
                                        }

                                        Debug.Log("move");
                                        inDrag(GameObject.Find("MBMix3"), hit.transform.gameObject);
                                    }

                                    if (BoundonY)
                                    {
                                        curPosition.y = BoundOn.y;
                                        // Example: a finger at x 0.2 clamps the hand to -0.4; next
                                        // frame -0.4 is not below -0.4, so the hand snaps to -0.45
                                        // and can follow again. Assigning a Vector2 also sets z to
                                        // 0.
                                        if (hit.transform.position.x < -0.4f)
                                        {
                                            hit.transform.position =
                                                new Vector2(Mathf.Clamp(curPosition.x,-5f,-0.4f), curPosition.y);
                                            inDrag(GameObject.Find("MBMix3"), hit.transform.gameObject);
                                        }
                                        else
                                        {
                                            Debug.Log("I dont move");
                                            hit.transform.position = new Vector2(-0.45f,BoundOn.y);
                                            
                                        }
                                    }
                                }

                                if (hit.transform.name == "HandR2" && !BoundOn.Equals(Vector3.zero))
                                {
                                    if (BoundonX)
                                    {
                                        curPosition.x = BoundOn.x;
                                        if (curPosition.y < 0)
                                        {
                                            hit.transform.position = curPosition;
                                        }

                                        Debug.Log("move");
                                        inDrag(GameObject.Find("MBMix1"), hit.transform.gameObject);
                                    }

                                    if (BoundonY)
                                    {
                                        curPosition.y = BoundOn.y;
                                        // Mirrors the left hand: x is kept in 0.4 to 5, and at or
                                        // below 0.4 the hand snaps to 0.45; this check reads
                                        // HandR2 by name rather than the hit transform.
                                        if (GameObject.Find("HandR2").transform.position.x > 0.4f)
                                        {
                                            hit.transform.position =
                                                new Vector2(Mathf.Clamp(curPosition.x,0.4f,5f), curPosition.y);
                                            inDrag(GameObject.Find("MBMix1"), hit.transform.gameObject);
                                        }
                                        else
                                        {
                                            Debug.Log("i dont move in right");
                                            GameObject.Find("HandR2").transform.position =
                                                new Vector2(0.45f, BoundOn.y);
                                        }
                                    }
                                }

                                break;
                            case TouchPhase.Ended:

                                // Stops any sound started on Began, using the same AudioSource.
                                if (isOnDownSoundPlay)
                                {
                                    gameObject.GetComponent<AudioSource>().Stop();
                                }

                                break;
                        }
                    }
                }

                // Runs once per touch, so with two touches each object missing from touchList is
                // logged twice.
                foreach (GameObject bo in touchesOld)
                {
                    if (!touchList.Contains(bo))
                    {
                        Debug.Log("touch exit");
                    }
                }
            }
        }
      
      
    }
    /// <summary>
    /// Called when a drag on HandL1 begins; overwrites dist with the p1 to p2 distance.
    /// </summary>
    private void MeasureLeftStretch()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
    }

    /// <summary>
    /// Right-hand counterpart, measuring p1 to p3.
    /// </summary>
    private void MeasureRightStretch()
    {
        dist = Vector3.Distance(p3.transform.position, p1.transform.position);
    }
    void  inDrag(GameObject LayerForStretch ,GameObject hitpos)
    {
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so MBMix1 and MBMix3 must exist and be active
    /// or GetComponent is called on null.
    /// </summary>
    void VisibleLayer()
    {
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Hides the same two sprites and has the same requirement.
    /// </summary>
    void NotVisibleLayer()
    {
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().enabled = false;
    }
}
