/*
 * Lazy singleton base for components. instance returns the cached T; failing that, it finds one in
 * the scene; failing that, it creates a new GameObject holding a fresh T.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour
    where T : MonoBehaviour {
    private static T _instance;    
    public static T instance {
        get {
            if(_instance == null) {
                _instance = (T)FindObjectOfType(typeof(T));
                if(_instance == null) {
                    GameObject obj =  new GameObject("_SingletonBehaviour_<" + typeof(T).ToString() + ">");
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
