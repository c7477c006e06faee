/*
 * Moves the object sideways each frame by the device's x tilt, scaled by speed and frame time,
 * then clamps its x between minimum and maximum.
 */
using DG.Tweening;
using UnityEngine;

public class AccelerationScript : MonoBehaviour
{
    public float speed = 0.005f;
    [SerializeField] private float maximum;
    [SerializeField] private float minimum;
    [SerializeField] bool neg;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Yield");
    }

    // Update is called once per frame
    void Update()
    {
        // neg reverses the tilt direction, so tilting right moves the object left.
        if (neg == true)
        {
            transform.Translate(-Input.acceleration.x * speed * Time.deltaTime, 0, 0);
        }
        else
        {
            transform.Translate(Input.acceleration.x * speed * Time.deltaTime, 0, 0);
        }

        // Clamping keeps y but also sets z to 0.
        if (transform.position.x > maximum)
        {
            gameObject.transform.position = new Vector3(maximum, gameObject.transform.position.y, 0);
        }

        if (transform.position.x < minimum)
        {
            gameObject.transform.position = new Vector3(minimum, gameObject.transform.position.y, 0);
        }
    }
}
