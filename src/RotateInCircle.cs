using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

using Random = UnityEngine.Random;

public class RotateInCircle : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }


    // Update is called once per frame
    private void Update()
    {
        // Spins about z at 50 degrees per second, independent of frame rate.
        gameObject.transform.Rotate(Vector3.forward * Time.deltaTime * 50);
    }
}
