/*
 * Holds the scene references and state flags for one help-list row (label, expand sign, grid and
 * major/minor backgrounds) and has no behaviour of its own.
 */
using UnityEngine;


public class HelpTemplateComponent : MonoBehaviour {

	public UILabel Label;
	public UnityEngine.GameObject ExpendSign;
	public UIGrid TitleGrid;

	public UnityEngine.GameObject MajorBackground;
	public UnityEngine.GameObject MinorBackground;

	public bool Expend = false;
	public bool Major = false;

	public int GroupIndex = -1;
	public int Index = -1;
}
