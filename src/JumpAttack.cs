/*
 * Enemy attack driven from a child trigger while the player stays inside. It flips the parent when
 * the player's local x exceeds 20, punches the parent upward when jumping is allowed and the
 * player is close, and eases the parent's x toward the player's. setJump toggles the punch;
 * runBehaviour does nothing.
 */
using UnityEngine;

public class JumpAttack : AEnemyBehaviour
{
	public	string	pathName;
	
	public	bool	facingRight = false;
	public	float	slow = 5;

	bool _canJump = true;
	public	float	jumpDistance = 50;

	
	void Flip()
	{
		facingRight = !facingRight;
		
		Vector3 theScale = transform.parent.localScale;
		theScale.x *= -1;
		transform.parent.localScale = theScale;
	}	
		
		
	public override void	runBehaviour() {}
	
	public override void setJump(bool jump)
	{
		_canJump = jump;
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
		// Local to this trigger, so pos.x also changes sign once the parent's x scale is flipped.
		Vector3 pos = transform.InverseTransformPoint(collision.gameObject.transform.position);


		if (collision.gameObject.tag == "Player") {
			
			if (pos.x > 20 && facingRight == false) {
				Flip();
			}
			else if (pos.x > 20 && facingRight == true) {
				
				Flip();
			}
			// Example: with jumpDistance 50, a player 30 local units away gets the punch; a player
			// 60 away only gets the follow move.
			if (_canJump == true && Mathf.Abs(pos.x) <= jumpDistance)
				iTween.PunchPosition(transform.parent.gameObject,
					                                                                                               iTween.Hash(
					"y", 10f,
					"time", 4f,
						  "easetype",iTween.EaseType.linear,
						"looptype", iTween.LoopType.none));
			iTween.MoveUpdate(transform.parent.gameObject, 
			                                                                                               iTween.Hash(
				"x", collision.gameObject.transform.position.x,
				"time", slow,
				"easetype",iTween.EaseType.easeInCubic));
		}
	}
	
	void OnTriggerExit2D(Collider2D collision)
	{
	}
}
