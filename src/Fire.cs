using UnityEngine;

/// <summary>
/// Marker component: DetectEnemy looks for it to spare Heavy players from damage.
/// </summary>
public class Fire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
