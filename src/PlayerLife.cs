/*
 * Holds the remaining lives; checkLife reloads the current level only when life equals exactly
 * zero.
 */
using UnityEngine;


public class PlayerLife : MonoBehaviour {

    public int life = 3;

    public void checkLife()
    {
        if (life == 0)
            Application.LoadLevel(Application.loadedLevel);
    }	
}
