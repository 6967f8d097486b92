/*
 * Applies a heavy or light attribute to the owner, chosen by its tag. A Player has its
 * PlayerControl jump flag cleared or set. An enemy has the attack on its DetectTriggerPlayer child
 * switched to StraightAttack when heavy or to JumpAttack when light.
 */
using UnityEngine;

[System.Serializable]
public class AttributeCharac : ACharacteristic {

	public bool isHeavy;

	private	bool	attackType;
	

	public override void applyCharac()
	{
		if (isHeavy)
		{
			if(_owner.tag=="Player")
			{
				_owner.GetComponent<PlayerControl>(). jump=false;
			}
			if(_owner.tag=="enemy")
			{
				GameObject childTrigger = _owner.transform.Find ("DetectTriggerPlayer").gameObject;
				// Only swaps when the old attack exists, so reapplying the same value changes
				// nothing.
				if(_owner.GetComponentInChildren<JumpAttack>()!=null)
				{
					Destroy (childTrigger.GetComponent<JumpAttack>());
					childTrigger.AddComponent<StraightAttack>();
				}
			}
		}
		else if (!isHeavy)
		{
			if(_owner.tag=="Player")
			{
				_owner.GetComponent<PlayerControl>(). jump=true;
			}
			if(_owner.tag=="enemy")
			{
				GameObject childTrigger = _owner.transform.Find ("DetectTriggerPlayer").gameObject;
				if(_owner.GetComponentInChildren<StraightAttack>()!=null)
				{
					Destroy (childTrigger.GetComponent<StraightAttack>());
					childTrigger.AddComponent<JumpAttack>();
				}
			}
		}
	}
}
