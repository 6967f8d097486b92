/*
 * Named characteristic base: setOwner stores the GameObject that each subclass's applyCharac then
 * changes.
 */
using UnityEngine;

[System.Serializable]
public abstract class ACharacteristic : MonoBehaviour, ICharacteristic {

	public	string characName;
	
	protected GameObject _owner;
	
    public void setOwner(GameObject obj) {
		_owner = obj;
	}
			
	public abstract void applyCharac();
	
	public string getName() {return characName;}
}
