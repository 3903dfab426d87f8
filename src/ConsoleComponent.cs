using System;
using UnityEngine;

/// <summary>
/// The debug console window (Prefab/ConsoleWindow): a line submitted in its UIInput goes to
/// OnConsoleInput, which GameDebugManager sends to the server as a cheat code.
/// </summary>
public class ConsoleComponent : MonoBehaviour
{
    public Action<string> OnConsoleInput { get; set; }

    // NGUI's UIInput sends OnSubmit with the typed line.
    void OnSubmit(string input)
    {
        if (OnConsoleInput != null && !string.IsNullOrEmpty(input))
        {
            OnConsoleInput(input);
        }
    }
}
