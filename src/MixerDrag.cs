/*
 * Drags an object with the mouse inside a rectangle and plays a mixing animation only while the
 * object sits strictly inside it. OnMouseDown records the pivot offset, and OnMouseDrag clamps the
 * position to XArea and YArea, sets the animator speed and bools, and checks whether the clip has
 * finished. OnMouseUp pauses everything. When the current base-layer clip reaches its end,
 * AnimationStateCheck acts once: it tweens nextItem or sends MethodName to reciverObject depending
 * on call, can play particles and a sound, then slides this object along local x.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp only fire for objects with a collider, which this
/// attribute ensures.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class MixerDrag : MonoBehaviour
{
    /// <summary>
    /// Events added
    /// </summary>
    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    public enum MixerTyper
    {
        Mixer,
        Spoon,
        none
    }

    [Header("Area for mixer ")] [Header("First x for minimum Value and second one for max value. and same as for YArea")]

    public Vector2 XArea;

    public Vector2 YArea;

    [Header("Mixing Layer Animation Bool Name")] public string boolName;

    public Animator anim;
    //to keep copy of the distance between mouse position and object pivot.
    private Vector3 screenPoint;
    private Vector3 offset;
    public MixerTyper type;
    public ObjectCall call;

    private AnimationEvent _AnimateEv;
    private AnimationClip _aniclip;
    private Animation _animtion;
    public AnimatorStateInfo _animationStateinfo;

    [Header("Mixer Animator and Boolean")] public string boolNameMixer;

    public Animator animMixer;


    [Header("Function Calling")] public GameObject reciverObject;
    public string MethodName;

    [Header("itemCalling Calling")] public GameObject nextItem;
    public Vector2 itemPos;

    [Header("If Play Particle on The End of Activity")] public ParticleSystem partic;
    public bool isPlay;
    
    public bool isItemSoundPlay;
    public AudioClip soundClip;
    /// <summary>
    /// Latches after the end-of-clip actions so they run only once; only Awake sets it back to
    /// false.
    /// </summary>
    private bool oneTimeonly;
    private void Awake()
    {
        // Requires anim and its controller to be assigned before Awake runs.
        _aniclip = anim.runtimeAnimatorController.animationClips[0];
        oneTimeonly = false;
    }

    public void AnimationStateCheck()
    {
        _animationStateinfo = anim.GetCurrentAnimatorStateInfo(0); // 0 is for the base layer
        AnimatorClipInfo[] myAnimatorClip = anim.GetCurrentAnimatorClipInfo(0);
        if (myAnimatorClip.Length > 0) //For cases where actor set in editor, but without any animation clip assigned
        {
            float length = myAnimatorClip[0].clip.length;
            float normalisedTime = _animationStateinfo.normalizedTime;
            // Example: a 2 s clip at normalized time 1.0 gives 2 s, which meets the end test; a
            // looping clip passes it too once its first loop completes.
            float positionInAnim = length * normalisedTime;
            if (!oneTimeonly)
            {
                if (positionInAnim >= myAnimatorClip[0].clip.length)
                {
                    oneTimeonly = true;
                    Debug.Log("all Done ");
                    if (call == ObjectCall.ItemCall)
                    {
                        nextItem.transform.DOLocalMove(itemPos, 1f).SetDelay(1f);
                    }
                    else if (call == ObjectCall.MethodCall)
                    {
                        reciverObject.SendMessage(MethodName);
                    }

                    if (type == MixerTyper.Spoon)
                    {
                    }
                    else if (type == MixerTyper.Mixer)
                    {
                    }

                    if (isPlay)
                    {
                        partic.Play();
                        SoundManager.PlaySfx("YeahKids");
                    }
                   
                    gameObject.transform.DOLocalMoveX(10 , 1f);
                }
            }
        }
    }


    private void OnMouseDown()
    {
        // The offset keeps the grab point under the pointer, and OnMouseDrag adds it back.
        offset = gameObject.transform.position -
                 Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                     screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null) ActionDownEvent();
    }

    private void OnMouseDrag()
    {
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = new Vector3(Mathf.Clamp(curPosition.x, XArea.x, XArea.y),
            Mathf.Clamp(curPosition.y, YArea.x, YArea.y), 0);
        if (ActionMoveEvent != null) ActionMoveEvent();
        
        // The comparisons are strict, so a position clamped onto an edge counts as outside; for
        // example, with XArea (-2, 2), a pointer at x 3 puts the object at x 2, which pauses the
        // animation.
        if (gameObject.transform.position.x > XArea.x && gameObject.transform.position.y > YArea.x &&
            gameObject.transform.position.x < XArea.y && gameObject.transform.position.y < YArea.y)
        {
            // Speed 1 resumes the clip from where speed 0 froze it.
            anim.speed = 1;
            anim.SetBool(boolName, true);
            if (type == MixerTyper.Spoon)
            {
            }
            else if (type == MixerTyper.Mixer)
            {
                animMixer.SetBool(boolNameMixer, true);
            }

            // Checked only while inside, so the clip's end is detected during a drag.
            AnimationStateCheck();
            if ( isItemSoundPlay && soundClip != null)
            {
                SoundManager.PlaySfxInDrag(soundClip);
            }
        }
        else
        {
            // Speed 0 freezes the animator, so progress is kept for the next time the object moves
            // back inside.
            anim.speed = 0;
            anim.SetBool(boolName, false);
            if (type == MixerTyper.Spoon)
            {
            }
            else if (type == MixerTyper.Mixer)
            {
                animMixer.SetBool(boolNameMixer, false);
            }
            if ( isItemSoundPlay && soundClip != null)
            {
                SoundManager.StopSfxNow();
            }
        }
    }

    /// <summary>
    /// Releasing always pauses the animation and stops the drag sound, wherever the object is.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null) ActionUpEvent();
        anim.speed = 0;
        anim.SetBool(boolName, false);
        if (type == MixerTyper.Spoon)
        {
        }
        else if (type == MixerTyper.Mixer)
        {
            animMixer.SetBool(boolNameMixer, false);
        }
        if ( isItemSoundPlay && soundClip != null)
        {
            SoundManager.StopSfxNow();
        }
    }
}
