// Stand-in for the NGUI UI kit: UIInput, a text field that holds its text, shows it on its label and reports a submit to its listeners.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public int maxChars;
	public bool useLabelTextAtStart;
	public bool selected;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	string mText = "";
	string mDefaultText = "";
	bool mDoInit = true;

	void Init()
	{
		mDoInit = false;
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null && useLabelTextAtStart) mText = label.text;
	}

	void Start()
	{
		if (mDoInit) Init();
	}

	public string text
	{
		get { if (mDoInit) Init(); return mText; }
		set
		{
			if (mDoInit) Init();
			mText = value ?? "";
			if (label != null) label.text = mText.Length == 0 ? mDefaultText : mText;
		}
	}

	// Shown on the label while the text is empty.
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			if (label != null && text.Length == 0) label.text = mDefaultText;
		}
	}

	// The user's submit (the return key): functionName is sent with the text to eventReceiver (this object when unset).
	public void Submit()
	{
		GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, text, SendMessageOptions.DontRequireReceiver);
	}
}
