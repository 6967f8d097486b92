/*
 * Applying sets the owner's SpriteRenderer colour to the configured colour.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(SpriteRenderer))]
public class ColorCharac : ACharacteristic {

	public Color	color;
		
	
	public override void applyCharac() {
	
	
		_owner.GetComponent<SpriteRenderer>().color = color;
	}
}
