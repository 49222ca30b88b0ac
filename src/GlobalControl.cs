/*
 * Holds a settable static world up direction, which starts as Vector3.up.
 */
using UnityEngine;

public class GlobalControl : MonoBehaviour
{
	public static Vector3 worldUpDir = Vector3.up;
}
