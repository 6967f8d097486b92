using UnityEngine;

[System.Serializable]
public class ChangeForm : ACharacteristic {

	SpriteRenderer		_renderer;
	PolygonCollider2D	_collider;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Applying leaves the owner unchanged; only the entry itself moves on a swap.
	/// </summary>
	public override void applyCharac()
	{
		
	}
}
