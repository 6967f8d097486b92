/*
 * Contract for a characteristic: it binds to an owner, gives a name and applies its effect.
 */
using UnityEngine;

public interface ICharacteristic
{
    void setOwner(GameObject obj);

    string getName();

    void applyCharac();
}
