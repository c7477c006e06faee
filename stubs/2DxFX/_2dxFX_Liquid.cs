// Stand-in for the 2DxFX liquid shader effect: a component with nothing in it.
using UnityEngine;

public class _2dxFX_Liquid : MonoBehaviour { }
