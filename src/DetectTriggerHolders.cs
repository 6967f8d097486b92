/*
 * Runs a hold-to-swap action from a child trigger. While doingAction is true and an enemy or
 * characteristic holder stays inside, swapTimer counts down and the LineRenderer draws a line to
 * that object. When the timer reaches zero, the parent's first characteristic is exchanged with
 * the target's first one. swapReloadTimer then blocks the next charge for swapReloadTimerValue
 * seconds.
 */
using UnityEngine;

public class DetectTriggerHolders : MonoBehaviour {
	
	public	float		  swapTimerValue = 1;
	public	float	      swapReloadTimerValue = 1;
	
	[HideInInspector]
	public	float		  swapTimer;
	[HideInInspector]
	public	float	      swapReloadTimer;
	
	PlayerLife			  _playerLife;
	
	public	bool		  doingAction = false;
	
	public	Color   	  c1 = Color.yellow;
	public	Color  		  c2 = Color.red;
	
	GameObject		      _saveTarget;
	bool			      _displayTargetGUI = false;
	
	void OnGUI()
	{
	}
	
	void Start() {
		swapTimer = swapTimerValue;
		
		this.GetComponent<LineRenderer>().material = new Material(Shader.Find("Particles/Additive"));
        this.GetComponent<LineRenderer>().SetColors(c1, c2);
        this.GetComponent<LineRenderer>().SetWidth(0.2F, 0.2F);
        this.GetComponent<LineRenderer>().setLineRendererSortingLayerName("LineRenderer");
	}
	
	
	void Update() {
		if (swapReloadTimer > 0)
			swapReloadTimer -= Time.deltaTime;
		if (doingAction == false) {
			this.GetComponent<LineRenderer>().SetWidth(0, 0);
			// Releasing mid-charge restores swapTimer and also starts the reload; with both values
			// at 1, a release after 0.5 seconds blocks charging for 1 second.
			if (swapTimer!=swapTimerValue)
			{
				swapTimer = swapTimerValue; //** Pour permettre le rechangement juste apres l'avoir fait...
				swapReloadTimer = swapReloadTimerValue;
			}
		}
		else if (doingAction == true && swapTimer == swapTimerValue) 
		{
			this.GetComponent<LineRenderer>().SetWidth(0, 0);
		}
	}
	
	void swapCharacteristics(Collider2D col)
	{
		CharacteristicsHandler	targetHandler;
		CharacteristicsHandler	parentHandler;
		
		if ((targetHandler = col.gameObject.GetComponent<CharacteristicsHandler>()))
		{
			// An empty list gives a null first characteristic, which swapCharac treats as missing,
			// so nothing changes.
			if ((parentHandler = transform.parent.GetComponent<CharacteristicsHandler>()) != null)
	            parentHandler.swapCharac(ref targetHandler, parentHandler.getFirstCharac(), targetHandler.getFirstCharac());
		}
	}
	
	void OnTriggerStay2D(Collider2D col) {
		
		if (swapTimer > 0 && doingAction == true &&
		    col.gameObject.tag != "Player" &&
		    swapReloadTimer <= 0  && col.gameObject.tag != "ground" && 
		    (col.gameObject.tag == "enemy" || col.gameObject.tag == "characHolder" || 
		    col.gameObject.tag == "hurtCharacHolder")) {
			swapTimer -= Time.deltaTime;
			this.GetComponent<LineRenderer>().SetWidth(0.2F, 0.2F);
			this.GetComponent<LineRenderer>().SetPosition(0, this.transform.position);
			this.GetComponent<LineRenderer>().SetPosition(1, col.gameObject.transform.position);
			
			_displayTargetGUI = true;
			_saveTarget = col.gameObject;
		} 
		else if (col.gameObject.tag != "Player" &&  swapTimer <= 0 &&
	    	swapReloadTimer <= 0 && doingAction == true &&
	    	col.gameObject.GetComponent<CharacteristicsHandler>() != null) {
			_displayTargetGUI = false;
			swapReloadTimer = swapReloadTimerValue;
			swapCharacteristics(col);
			swapTimer = swapTimerValue;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		// Hides the line but leaves swapTimer partly run down; a release in Update or a finished
		// swap restores it.
		if (col.gameObject.tag == "enemy" || col.gameObject.tag == "characHolder"
		    || col.gameObject.tag == "hurtCharacHolder")
			this.GetComponent<LineRenderer>().SetWidth(0, 0);
	}
}
