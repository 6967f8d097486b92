/*
 * Reloads the level that was loaded at Start when Escape is pressed. Update records the press, and
 * the next FixedUpdate does the load and clears the flag.
 */
using UnityEngine;

public class InputsHandler : SingletonBehaviour<InputsHandler> {
    private string actualLevelName;
    private bool escape = false;

    void Start()
    {
        actualLevelName = Application.loadedLevelName;
    }

    void Update()
    {
        if (Input.GetButtonDown("Escape"))
        {
            escape = true;
        }
    }
    
    void FixedUpdate()
    {
        if (escape)
        {
            Application.LoadLevel(actualLevelName);
            escape = false;
        }
    }
}
