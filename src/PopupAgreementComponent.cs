/*
 * Shows one agreement text in a scrolling grid. Setup hides every title and description, refills
 * the grid with a copy of the chosen description and shows the matching title, and the close
 * button hides the root object.
 */
using UnityEngine;

public class PopupAgreementComponent : MonoBehaviour {
	public UnityEngine.GameObject RootObject;
	public UnityEngine.GameObject CloseButton;
	
	public UIGrid DescGrid;
	
	public UnityEngine.GameObject[] Titles;
	public UnityEngine.GameObject[] Descs;
	
	void Awake()
	{
		UIHelper.RegisterUIButtonHandler(CloseButton, this.gameObject, OnClickClose, true, true);
	}
	
	void Start()
	{
	}
	
	public void Setup(int type)
	{
		for(int i = 0 ; i < Descs.Length ; i ++)
		{
			UIHelper.EnableGameObject(Descs[i], false);
		}
		
		for(int i =0 ; i < Titles.Length ; i ++)
		{
			UIHelper.EnableGameObject(Titles[i], false);
		}
		
		UIHelper.ClearListObjectComponent(DescGrid);
		UIHelper.InitDrag(DescGrid);

		// Type counts from 1: type 1 uses Titles[0] and Descs[0].
		int index = type - 1;
		UILabel label = UIHelper.AddListObject<UILabel>(Descs[index], DescGrid, string.Empty);

		UIHelper.EnableGameObject(Titles[index], true);
		UIHelper.EnableGameObject(label,true);
	}
	
	
	void OnClickClose()
	{
		UIHelper.EnableGameObject(RootObject, false);
	}
}
