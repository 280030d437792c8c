// Renderer effect stand-in for UnitySampleAssets' Bloom: a component that can be switched on; it draws nothing.
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
    public class Bloom : MonoBehaviour { }
}
