/*
 * Switches a spike between two forms using its first characteristic, which must be an
 * AttributeCharac. Heavy shows heavyRenderer and makes the body kinematic; light shows
 * lightRenderer and makes it dynamic. Update repeats the lookup because a swap can replace that
 * characteristic at any time.
 */
using UnityEngine;
using System;

public class Spike : MonoBehaviour
{
	public	Sprite			lightRenderer;
	public	Sprite			heavyRenderer;

	AttributeCharac			attributes;
	
	[System.Serializable]
	public class SpikeException : Exception
	{
	    public SpikeException()
	    {
	    }
	
	    public SpikeException(string message)
	    : base(message)
	    {
	    }
	
	    public SpikeException(string message, Exception inner)
	    : base(message, inner)
	    {
	    }
		
		protected SpikeException(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
		{
		}
	}

	
	void	Start() {
		if (GetComponent<CharacteristicsHandler>() == null ||
		    (attributes = (AttributeCharac)GetComponent<CharacteristicsHandler>().getFirstCharac()) == null)
			throw new SpikeException("There is no AttributeCharac on this spike.");
	}
	
	void	Update() {
		// A missing handler or an empty list throws SpikeException; a first characteristic of
		// another type fails the cast with InvalidCastException.
		if (GetComponent<CharacteristicsHandler>() == null ||
		    (attributes = (AttributeCharac)GetComponent<CharacteristicsHandler>().getFirstCharac()) == null)
			throw new SpikeException("There is no AttributeCharac on this spike.");
		
		if (attributes.isHeavy == true) {
			GetComponent<SpriteRenderer>().sprite = heavyRenderer;
			rigidbody2D.isKinematic = true;
		}
		else {
			GetComponent<SpriteRenderer>().sprite = lightRenderer;
			rigidbody2D.isKinematic = false;
		}
	}
}
