/*
 * Holds an object's characteristics and exchanges them with other handlers. Awake replaces each
 * inspector-assigned entry with an instantiated copy owned by this object and applies it, so later
 * changes hit the copies rather than the assigned objects. The name is the key throughout:
 * addCharac rejects a name already present, and lookups and removals act on the first entry whose
 * name matches. swapCharac moves one entry each way through removeCharac and addCharac, then
 * reapplies both so each acts on its new owner.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharacteristicsHandler : MonoBehaviour {

	public class CharacteristicHandlerException : Exception
	{
	    public CharacteristicHandlerException()
	    {
	    }
	
	    public CharacteristicHandlerException(string message)
	    : base(message)
	    {
	    }
	
	    public CharacteristicHandlerException(string message, Exception inner)
	    : base(message, inner)
	    {
	    }
		
		protected CharacteristicHandlerException(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
		{
		}
	}

	   public List<ACharacteristic>	characsList = new List<ACharacteristic>();
	   /// <summary>
	   /// Copies made in Awake, in the same order as characsList at that time; later adds and
	   /// removals touch characsList only.
	   /// </summary>
	   private List<ACharacteristic>	_cloneList = new List<ACharacteristic>();

    // Use this for initialization
    void Awake () {
		
		// Three passes in order: copy every entry, then set the owner and apply each copy, then
		// write the copies back, so index i of both lists holds the same object.
		int i = -1;
		
		while (++i < characsList.Count)
		{
			_cloneList.Add((ACharacteristic)Instantiate(characsList[i]));
		}
	
		i = -1;
		while (++i < _cloneList.Count)
		{
			_cloneList[i].setOwner(this.gameObject);
			_cloneList[i].applyCharac();
		}
		
		i = -1;
		while (++i < characsList.Count)
		{
			characsList[i] = _cloneList[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public ICharacteristic getFirstCharac() {
		if (characsList.Count > 0)
			return characsList[0];
		else
			return null;
	}
	
	public void debugListCharacs ()
	{
		int i = -1;
		
		while (++i < characsList.Count)
		{
			Debug.Log(characsList[i].getName());
		}
	}
	
	/// <summary>
	/// Linear search; on a match characRef is set and true returned, otherwise characRef keeps the
	/// value passed in.
	/// </summary>
	public bool getCharacByName(string name, ref ACharacteristic characRef)
	{
		int i = -1;
		
		while (++i < characsList.Count)
		{
			if (characsList[i].getName() == name)
			{
				characRef = characsList[i];
				return true;
			}
		}
	
		return false;
	}
	
	public ACharacteristic getCharacByName(string name)
	{
	    ACharacteristic    charac = null;
	    if (getCharacByName(name, ref charac) == true)
			return charac;
		else
			return null;
	}

	
	public bool characExist(string name)
	{
		int i = -1;
		
		while (++i < characsList.Count)
		{
			if (characsList[i].getName() == name)
			{
				return (true);
			}
		}
	
		return (false);
	}
	
	/// <summary>
	/// Sets the owner but does not apply; swapCharac applies after both moves. A duplicate name
	/// returns false and leaves the list and the owner unchanged.
	/// </summary>
	public bool addCharac(ACharacteristic charac)
	{
		if (characExist(charac.getName()) == true)
		{
			return false;
		}
		else
		{
			charac.setOwner(this.gameObject);
			characsList.Add(charac);
			return true;
		}
	}
	
	/// <summary>
	/// Removes only the first entry with this name.
	/// </summary>
	public bool removeCharac(string name)
	{
		if (characExist(name) == true)
		{
			int  i = -1;
			while (++i < characsList.Count)
			{
				if (characsList[i].getName() == name)
				{
					characsList.Remove(characsList[i]);
					return true;
				}
			}
		}
		
		return false;
	}
	
	public bool removeCharac(ACharacteristic charac)
	{
		return removeCharac(charac.getName());
	}
	
	public List<string> getCharacsNames()
	{
		int	i = -1;
		List<string>	names = new List<string>();
		
		while (++i < characsList.Count)
		{
			names.Add(characsList[i].getName());
		}
	
		return names;
	}
	
	/// <summary>
	/// Moves one characteristic each way, then reapplies both. Returns false and changes nothing if
	/// either name is missing, or if either side already holds another entry with the name it would get.
	/// </summary>
	public bool swapCharac(ref CharacteristicsHandler targetHandler, string ownCharacName, string targetCharacName)
	{
		if (characExist(ownCharacName) == false || targetHandler.characExist(targetCharacName) == false)
			return false;
		// Example: giving own A for target B fails if this handler already holds a B or the target
		// already holds an A; equal names pass, since on each side the matching entry is the one
		// replaced.
		if (ownCharacName != targetCharacName && (characExist(targetCharacName) || targetHandler.characExist(ownCharacName)))
			return false;
		
		ACharacteristic ownCharac = getCharacByName(ownCharacName);
		ACharacteristic targetCharac = targetHandler.getCharacByName(targetCharacName);
		
		this.removeCharac(ownCharac);
		this.addCharac(targetCharac);
	
		targetHandler.removeCharac(targetCharacName);
	    targetHandler.addCharac(ownCharac);
		
		// Applied after both addCharac calls, so ownCharac now acts on the target object and
		// targetCharac on this one.
		ownCharac.applyCharac();
		targetCharac.applyCharac();
		
		return true;
	}
	
	/// <summary>
	/// Same swap, but the list entries carrying these names are moved, not the objects passed in. A
	/// null (the getFirstCharac of an empty list) counts as a missing name.
	/// </summary>
	public bool swapCharac(ref CharacteristicsHandler targetHandler, ICharacteristic ownCharac, ICharacteristic targetCharac)
	{
	    if (ownCharac == null || targetCharac == null ||
	        this.characExist(ownCharac.getName()) == false || targetHandler.characExist(targetCharac.getName()) == false)
	        return false;
	    if (ownCharac.getName() != targetCharac.getName() &&
	        (this.characExist(targetCharac.getName()) || targetHandler.characExist(ownCharac.getName())))
	        return false;
	
		ACharacteristic ownCharacA = getCharacByName(ownCharac.getName());
		ACharacteristic targetCharacA = targetHandler.getCharacByName(targetCharac.getName());
		
		this.removeCharac(ownCharacA);
		this.addCharac(targetCharacA);
	
		targetHandler.removeCharac(targetCharac.getName());
		targetHandler.addCharac(ownCharacA);

		ownCharacA.applyCharac();
		targetCharacA.applyCharac();
		
		return true;
	}
}
