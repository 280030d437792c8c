// Replacement for the UltimateJoystick asset: joysticks are registered by name; GetPosition is the
// stick's offset from its base (the stick is the base's child) over the radius; ResetJoystick
// centres the stick.
using System.Collections.Generic;
using UnityEngine;

public class UltimateJoystick : MonoBehaviour
{
    static readonly Dictionary<string, UltimateJoystick> joysticks = new Dictionary<string, UltimateJoystick>();

    public string joystickName;
    public float radius = 1;
    public RectTransform joystick;
    public RectTransform joystickBase;

    void Awake() => joysticks[joystickName] = this;

    public static Vector2 GetPosition(string joystickName) =>
        joysticks.TryGetValue(joystickName, out var j) && j != null ? j.joystick.anchoredPosition / j.radius : Vector2.zero;

    public void ResetJoystick() => joystick.anchoredPosition = Vector2.zero;

    internal static void Reset() => joysticks.Clear();
}
