// Plain stand-in of the 2D light asset: an empty behaviour, only named as a type by Light2DEvent.cs.
using UnityEngine;

public class Light2D : MonoBehaviour
{
}
