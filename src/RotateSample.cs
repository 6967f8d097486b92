using UnityEngine;

//Rotates the game object that this is attached to 
public class RotateSample : MonoBehaviour {
	
	void Start (){
		// RotateBy counts in full turns, so 0.25 swings a quarter turn about x and back.
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
