/*
 * Sets pGrounded on the object found by the Player tag, not necessarily its own parent. The flag
 * is true while this trigger touches a solid ground collider and false when any non-player
 * collider leaves, so exiting a trigger clears it until the next stay on ground.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {



	GameObject player;
	PlayerControl control;
	// Use this for initialization
	void Start (){

		player = GameObject.FindGameObjectWithTag ("Player");
		control = player.GetComponent<PlayerControl> (); 
	}
	
	// Update is called once per frame
	void Update (){



	}

	void FixedUpdate(){
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag!="Player" && other.tag =="ground" && other.isTrigger ==false){
				control.pGrounded=true;

		}
	}
	void OnTriggerStay2D (Collider2D other)
	{
		if(other.tag!="Player" && other.tag =="ground" && other.isTrigger ==false){
				control.pGrounded=true;
		}
		
	}
	
	
	void OnTriggerExit2D (Collider2D other){
		
		if(other.tag!="Player" ){
			control.pGrounded=false;
		}
	}
}
