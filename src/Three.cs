using UnityEngine;

public class Three : MonoBehaviour
{
}
