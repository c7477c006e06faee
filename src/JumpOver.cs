using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the object from JumpFrom back to the spot it was placed in the scene with a DOTween jump,
/// then fires the end actions.
/// </summary>
public class JumpOver : MonoBehaviour
{
    [SerializeField] private Vector3 JumpFrom;
    [SerializeField] private bool local;                    // Local o Global posicion del objeto.
    [SerializeField] private ParticleSystem EndParticle;     // Particle que aparecera al final
    [SerializeField] private AudioSource StartSound, EndSound;
    [SerializeField] private float time = 0.05f, fpower;     // Duracion y fuerza del salto
    [SerializeField] private int ijump;                     // Numero de veces que salta 
    [SerializeField] private GameObject SetActiveObject;     // Se activa al final
    [SerializeField] private GameObject SetFalseObject;      // Se Desactiva al final
    [SerializeField] private GameObject TargetObject;        // Sendmessage
    [SerializeField] private float delay;
    [SerializeField] private string Message;                 // Mensaje que llega al objeto    
    [SerializeField] private bool global = true;
    Vector3 JumpTo;

    // Use this for initialization
    void Start()
    {
        if (local)
        {
            // The resting position is read before JumpFrom overwrites it, so the jump lands where
            // the object was placed.
            JumpTo = gameObject.transform.localPosition;
            gameObject.transform.localPosition = JumpFrom;
            // OnStart fires after the delay, so StartSound plays when the jump actually begins.
            gameObject.transform.DOLocalJump(JumpTo, fpower, ijump, time).SetDelay(delay).OnStart(started).OnComplete(completed);
        }
        else if (global)
        {
            JumpTo = gameObject.transform.position;
            gameObject.transform.position = JumpFrom;
            gameObject.transform.DOJump(JumpTo, fpower, ijump, time).SetDelay(delay).OnStart(started).OnComplete(completed);
        }


    }

    /// <summary>
    /// Runs once when the jump ends. Each action is skipped when its field is left empty.
    /// </summary>
    void completed()
    {
        if (EndParticle != null)
        {
            EndParticle.Play();
        }
        if (EndSound != null)
        {
            EndSound.Play();
        }
        if (SetActiveObject != null)
        {
            SetActiveObject.SetActive(true);
        }
        if (SetFalseObject != null)
        {
            SetFalseObject.SetActive(false);
        }
        if (TargetObject != null)
        {
            // TargetObject needs a method named Message, or Unity logs an error.
            TargetObject.SendMessage(Message);
        }
    }
    void started()
    {
        if (StartSound != null)
        {
            StartSound.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
