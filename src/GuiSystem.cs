/*
 * Draws a debug HUD on each GUI pass from the object tagged Player: its life, the remaining action
 * timer as a percentage, and the name of its first characteristic. The components are looked up
 * again on every call, so each one must be present on the player or on one of its children.
 */
using UnityEngine;

public class GuiSystem : MonoBehaviour {

    public GUISkin HUDskin;

    void OnGUI()
    {
        PlayerLife playerLife = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLife>();
        DetectTriggerHolders detectTrigger = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<DetectTriggerHolders>();
        CharacteristicsHandler charaHandler = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacteristicsHandler>();

        GUI.Label(new Rect(0, 0, 100, 100), "Life: " + playerLife.life);
        // swapTimer is scaled by 100 and subtracted from 100, so a swapTimer of 0.25 shows 75%.
        GUI.Label(new Rect(0, 15, 200, 100), "ActionTimer: " + (100 - (detectTrigger.swapTimer*100)) +"%");

        // The skin is applied after the first two labels, so those two are drawn before HUDskin
        // takes effect.
        GUI.skin = HUDskin;
        GUIStyle optionsStyle_Invisible = HUDskin.FindStyle("InvisibleStyle");

        GUI.Label(new Rect(0, 100, 200, 100), "Current attribute: ");
        // Drawn with the skin's "InvisibleStyle"; nothing while the player holds no characteristic.
        if (charaHandler.getFirstCharac() != null)
            GUI.Label(new Rect(10, 115, 200, 100), charaHandler.getFirstCharac().getName(), optionsStyle_Invisible);
    }

    void OnGui()
    {
    }
}
