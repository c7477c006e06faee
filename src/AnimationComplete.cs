using UnityEngine;

/// <summary>
/// We can attach this to animation component
/// We have to attach Animation Event to Animation
/// Which we can attach at last frame of animation
/// </summary>
public class AnimationComplete : MonoBehaviour {

    public GameObject Receiver;
    public string MethodName;

    public void Complete() {

        // Receiver and MethodName must both be set, since the method is called by name.
        Receiver.SendMessage(MethodName);

    }
}
