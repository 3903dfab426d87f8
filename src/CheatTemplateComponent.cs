/*
 * Holds inspector references for one cheat row: label, input, button.
 */
using UnityEngine;

public class CheatTemplateComponent : MonoBehaviour
{
    public UILabel		Value;
    public UIInput		Input;
    public GameObject	Button;
}
