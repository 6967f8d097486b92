using UnityEngine;

public class Water : MonoBehaviour {

	public	float		waterForce = 20;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only Light bodies are pushed up; every Player or enemy entering needs a
	/// CharacteristicsHandler.
	/// </summary>
	void OnTriggerStay2D (Collider2D col)
	{
		if ((col.gameObject.tag == "Player" || col.gameObject.tag == "enemy") && 
		    col.gameObject.GetComponent<CharacteristicsHandler>().characExist("Light") == true)
		{
			col.gameObject.rigidbody2D.AddForce(new Vector2(0, waterForce));
		}
	}
}
