/*
 * Keeps a column of elevator platforms rising from this object's position. Each frame, platforms
 * above yLimit are destroyed, movable ones are pushed up by speed, and halted ones have their
 * velocity zeroed. Then at most one platform is spawned from the Resources prefab: when the list
 * is empty, or when fewer than limitSpawn exist and the newest is above -proximity.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlatformsSpawner : MonoBehaviour
{
	/// <summary>
	/// Start only checks that it carries an ElevatorPlatform; spawns load the Resources prefab
	/// instead.
	/// </summary>
	public	GameObject	platformType;
	public 	float yLimit = 50;
	public 	float speed = 1;
	public 	int limitSpawn = 4;
	public	float proximity = 1.0f;
	
	ElevatorPlatform _elevator;
	
	[System.Serializable]
	public class PlatformTypeErrorException : Exception
	{
	    public PlatformTypeErrorException()
	    {
	    }
	
	    public PlatformTypeErrorException(string message)
	    : base(message)
	    {
	    }
	
	    public PlatformTypeErrorException(string message, Exception inner)
	    : base(message, inner)
	    {
	    }
		
		protected PlatformTypeErrorException(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
		{
		}
	}
	
	List<ElevatorPlatform>		_elevatorList = new List<ElevatorPlatform>();

	// Use this for initialization
	void Start ()
	{
		if (platformType == null || (_elevator = platformType.GetComponent<ElevatorPlatform>()) == null)
			throw new PlatformTypeErrorException("PlatformType not specified.");
	}
	
	// Update is called once per frame
	void Update ()
	{
		int i = -1;
		while (++i < _elevatorList.Count)
		{
			if (_elevatorList[i].transform.position.y > yLimit)
			{
				Destroy (_elevatorList[i].gameObject);
				_elevatorList.RemoveAt(i);
				// Stepping back keeps the entry shifted into slot i from being skipped.
				i--;
			}
			else if (_elevatorList[i].canMove == true)
			{
				_elevatorList[i].rigidbody2D.AddForce(new Vector2(0, speed));
			}
			else
			{
				_elevatorList[i].rigidbody2D.velocity = new Vector2(0, 0);
			}
		}
		// Example: with proximity 1 and limitSpawn 4, a newest platform at world y -0.5 spawns
		// another, one at -2 does not, and none spawns once four exist.
		if (_elevatorList.Count > 0 && _elevatorList.Count < limitSpawn && _elevatorList[_elevatorList.Count-1].transform.position.y > -proximity)
		{
			ElevatorPlatform copyElevator;
				
			copyElevator = (ElevatorPlatform)Instantiate (Resources.Load<ElevatorPlatform>("Prefabs/Environment/ElevatorPlatform"),			                         	transform.position, transform.rotation);
			_elevatorList.Add(copyElevator);
			// index is the list position at spawn; later removals shift entries without updating
			// it.
			_elevatorList[_elevatorList.Count - 1].index = _elevatorList.Count - 1;
		}
		else if (_elevatorList.Count == 0)
		{
			ElevatorPlatform copyElevator;
				
			copyElevator = (ElevatorPlatform)Instantiate
				(Resources.Load<ElevatorPlatform>("Prefabs/Environment/ElevatorPlatform"),
				 transform.position, transform.rotation);
			
			_elevatorList.Add(copyElevator);
			_elevatorList[_elevatorList.Count - 1].index = _elevatorList.Count - 1;
		}
	}
}
