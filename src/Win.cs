/*
 * Once an object tagged Player enters this trigger, each GUI pass shows a full-screen YOU WIN
 * label and sets the time scale to zero. The flag never resets, so the pause holds.
 */
using UnityEngine;

public class Win : MonoBehaviour {

	private bool _display = false;
    public GUISkin HUDskin;
	
	void OnGUI()
	{
		if( _display )
		{
            GUI.skin = HUDskin;
            GUIStyle optionsStyle = HUDskin.FindStyle("ButtonStartStyle");

            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "YOU WIN.", optionsStyle);
			Time.timeScale = 0;
		}
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            _display = true;
        }
    }
}
