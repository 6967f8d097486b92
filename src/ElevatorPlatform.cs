/*
 * Halts a spawned platform under a player holding Heavy. canMove, read by PlatformsSpawner, goes
 * false on contact when the platform sits below the player's GroundCheck child, and returns to
 * true when that player leaves.
 */
using UnityEngine;

public class ElevatorPlatform : MonoBehaviour {

	[HideInInspector]
	public	int		index;
	[HideInInspector]
	public	bool	canMove = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			CharacteristicsHandler	handler = col.gameObject.GetComponent<CharacteristicsHandler>();
			
			if (handler != null && handler.getCharacByName("Heavy") != null)
			{
				// A heavy player whose GroundCheck is at or below the platform leaves it moving.
				if (this.transform.position.y < col.gameObject.GetComponentInChildren<GroundCheck>().transform.position.y &&
					canMove == true)
					canMove = false;
			}
		}
	}
	
	void OnCollisionExit2D (Collision2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			CharacteristicsHandler	handler = col.gameObject.GetComponent<CharacteristicsHandler>();
			
			if (handler != null && handler.getCharacByName("Heavy") != null && canMove == false)
			{
				canMove = true;
			}
		}
	}
	
}
