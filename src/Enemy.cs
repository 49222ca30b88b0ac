/*
 * Holds a speed value for an enemy, and this script never changes it.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	public float _Speed;
}
