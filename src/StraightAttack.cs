/*
 * Follow attack without a jump, which AttributeCharac puts in place of JumpAttack on heavy
 * enemies. While the player stays in this child trigger, it sets the parent Animator's Follow
 * flag, flips the parent when the player's local x exceeds 20, and eases the parent's x toward the
 * player's. Follow is cleared on exit.
 */
using UnityEngine;

public class StraightAttack : MonoBehaviour {
	
	public	string	pathName;
	
	public	bool	facingRight = false;
	public	float	slow = 5;
	
	void Flip()
	{
		facingRight = !facingRight;
		
		Vector3 theScale = transform.parent.localScale;
		theScale.x *= -1;
		transform.parent.localScale = theScale;
	}	
	
	void finish()
	{
	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	}
	
	void OnCollisionStay2D(Collision2D collision)
	{

	}
	
	void OnCollisionExit2D(Collision2D collision)
	{
	
	}
	
	void OnTriggerStay2D(Collider2D collision)
	{
		Vector3 pos = transform.InverseTransformPoint(collision.gameObject.transform.position);


		if (collision.gameObject.tag == "Player") {
			transform.parent.GetComponent<Animator>().SetBool("Follow", true);
			
			if (pos.x > 20 && facingRight == false) {
				Flip();
			}
			else if (pos.x > 20 && facingRight == true) {
				
				Flip();
			}

			// Called on every stay, each time aiming slow seconds of easeInCubic at the player's
			// current x.
			iTween.MoveUpdate(transform.parent.gameObject, 
			                                                                                               iTween.Hash(
				"x", collision.gameObject.transform.position.x,
				"time", slow,
				"easetype",iTween.EaseType.easeInCubic));
		}
	}
	
	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			this.transform.parent.GetComponent<Animator>().SetBool("Follow", false);
		}
	}
}
