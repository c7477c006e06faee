using UnityEngine;

/// <summary>
/// Only holds a sprite array set in the Inspector. The class has no behaviour of its own.
/// </summary>
public class MixiSprite : MonoBehaviour
{


    public Sprite[] MySprites;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
