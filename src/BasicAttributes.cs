/*
 * Holds one inspector flag marking its object as flying.
 */
using UnityEngine;

public class BasicAttributes : MonoBehaviour {

	public bool isFlying;

}
