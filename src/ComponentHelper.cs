/*
 * Copies each public field value, read by reflection from the source's runtime type, onto the
 * destination's existing component of type T.
 */
using UnityEngine;
using System.Reflection;

public class ComponentHelper : MonoBehaviour {

	public static void CopyComponent<T> (T from, GameObject destination) where T : Component
	{
        System.Type type = from.GetType();
        Component dst = destination.GetComponent<T>();
        FieldInfo[] srcFields = type.GetFields();
        foreach (FieldInfo field in srcFields)
			field.SetValue(dst, field.GetValue(from));
	}
}
