using UnityEngine;

public class RotateCamera : MonoBehaviour
{
}
