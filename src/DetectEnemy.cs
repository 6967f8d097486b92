/*
 * Hurts the parent's PlayerLife while an enemy or hurtCharacHolder stays in this trigger, at most
 * once per hurtTimerValue seconds; a holder with Fire spares a parent holding Heavy.
 */
using UnityEngine;

public class DetectEnemy : MonoBehaviour {
	
	public	float		hurtTimerValue = 1;
	
	float		_hurtTimer = 0;
	PlayerLife	_playerLife;
	
	CharacteristicsHandler	_handler;
	
	// Use this for initialization
	void Start () {
		_playerLife = transform.parent.gameObject.GetComponent<PlayerLife>();
		_handler = transform.parent.gameObject.GetComponent<CharacteristicsHandler>();
	}
	
	// Update is called once per frame
	void Update () {
		if (_hurtTimer > 0) {
			_hurtTimer -= Time.deltaTime;
		}
	}
	
	void OnTriggerStay2D(Collider2D col) {
		if ((col.gameObject.tag == "enemy" || col.gameObject.tag == "hurtCharacHolder") &&
		    _hurtTimer <= 0) {
			if (_playerLife.life > 0 &&
			    !(col.gameObject.tag == "hurtCharacHolder" && col.gameObject.GetComponent<Fire>() != null && _handler.getCharacByName("Heavy") != null))
				_playerLife.life--;
			// checkLife and the timer reset run on every qualifying contact, even when no life was
			// taken.
			_playerLife.checkLife();
			_hurtTimer = hurtTimerValue;
		}
	}
}
