using UnityEngine;

//Moves the game object that this is attached to back and forth 
public class MoveSample : MonoBehaviour {
	
	void Start (){
	   // Moves 2 units along x and back, forever, after a 0.1 second delay.
	   iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
