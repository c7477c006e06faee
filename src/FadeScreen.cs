using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Script of the LoadingCanvas prefab; fades its screen image in before the next scene loads.
/// </summary>
public class FadeScreen : MonoBehaviour
{
    [SerializeField] private Image screenImage;

    public void FadeInLoadingScreen(float seconds)
    {
        screenImage.DOFade(1, seconds);
    }
}
