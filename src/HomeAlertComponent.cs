/*
 * Rotates a set of alert text slots: SetData fills the labels and marks which slots are valid, and
 * each Update shows one valid slot at a time. With several valid slots, each one fades in over
 * FadeTime, stays for ShowTime and fades out over FadeTime. It then hands over to the next valid
 * slot in array order, wrapping around. A single valid slot fades in once and stays.
 */
using System;
using UnityEngine;

public class HomeAlertComponent : MonoBehaviour
{
    public enum TypeEnum
	{
		Battle,
	}

    [Serializable]
    public class AlertInfoObjectContainer
    {
        public GameObject RootObject;
        public UILabel TextLabel;

        /// <summary>
        /// Only SetData sets this, and as a property it is not serialized, so it starts false.
        /// </summary>
        public bool IsValid { get; set; }
    }

    public GameObject SizeGameObject;
	public AlertInfoObjectContainer[] AlertInfoObjects;
    public float ShowTime;
    public float FadeTime;

    private int _currentIndex = 0;
    private float _progressTime = 0f;
    private int _validCount = 0;
    /// <summary>
    /// SetData sets this so the next Update restarts the slot search from slot 0.
    /// </summary>
    private bool _changed = false;

	void Start()
	{
	}

    void Update()
    {
        UpdateFadeTime();
    }

    void UpdateFadeTime()
    {
        if (AlertInfoObjects.Length <= 0)
        {
            return;
        }

        float progressTime = _progressTime + Time.deltaTime;
        AlertInfoObjectContainer currentInfo = AlertInfoObjects[_currentIndex];
        // A slot that SetData has invalidated is dropped at once and the timer restarts.
        if (!currentInfo.IsValid)
        {
            currentInfo = null;
            progressTime = Time.deltaTime;
        }
        else
        {
            // A full cycle is FadeTime + ShowTime + FadeTime, so with FadeTime 0.5 and ShowTime 2
            // a slot is replaced once 3 seconds have passed.
            if ((_validCount > 1) && (progressTime >= FadeTime + ShowTime + FadeTime))
            {
                currentInfo = null;
                progressTime = Time.deltaTime;
            }
        }

        if ((currentInfo == null) || _changed)
        {
            // After a data change the search starts at slot 0, and otherwise at the slot after the
            // current one.
            int start = _changed ? 0 : (_currentIndex + 1);
            _changed = false;

            bool findFirstValid = false;
            for (int i = 0; i < AlertInfoObjects.Length; ++i)
            {
                // The modulo wraps the scan, so with 4 slots and start 3 it visits 3, 0, 1, 2. The
                // first valid slot is shown and every other slot is hidden, and if none is valid
                // all are hidden.
                int index = (i + start) % AlertInfoObjects.Length;
                if ((!findFirstValid) && (AlertInfoObjects[index].IsValid))
                {
                    _currentIndex = index;
                    findFirstValid = true;
                    UIHelper.EnableGameObject(AlertInfoObjects[index].RootObject, true);
                }
                else
                {
                    UIHelper.EnableGameObject(AlertInfoObjects[index].RootObject, false);
                }
            }
        }

        if (currentInfo != null)
        {
            // A lone alert never fades out, since there is nothing to rotate to.
            if (_validCount == 1)
            {
                if (progressTime < FadeTime)
                {
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, progressTime / FadeTime);
                }
                else
                {
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, 1);
                }
            }
            else
            {
                if (progressTime < FadeTime)
                {
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, progressTime / FadeTime);
                }
                else if (progressTime < FadeTime + ShowTime)
                {
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, 1);
                }
                else if (progressTime < FadeTime + ShowTime + FadeTime)
                {
                    // For the fade-out with FadeTime 0.5 and ShowTime 2, at 2.75 s the alpha is 1
                    // - (2.75 - 2 - 0.5) / 0.5 = 0.5.
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, 1 - ((progressTime - ShowTime - FadeTime) / FadeTime));
                }
                else
                {
                    UIHelper.SetUiWidgetAlpha(currentInfo.RootObject, 0);
                }
            }
        }

        _progressTime = progressTime;
    }

	/// <summary>
	/// A null argument clears every slot but leaves _changed unset. Otherwise slot i takes
	/// textValues[i], and a null or empty string marks that slot invalid.
	/// </summary>
	public void SetData(params string[] textValues)
	{
        _validCount = 0;
        if (textValues == null)
        {
            foreach (AlertInfoObjectContainer infoObject in AlertInfoObjects)
            {
                if (infoObject == null)
                {
                    continue;
                }

                infoObject.IsValid = false;
            }
            return;
        }

        _changed = true;
        // Strings beyond the number of slots are ignored.
        int length = Math.Min(textValues.Length, AlertInfoObjects.Length);
        for (int i = 0; i < length; ++i)
        {
            AlertInfoObjectContainer infoObject = AlertInfoObjects[i];
            if (infoObject == null)
            {
                continue;
            }

            string textValue = textValues[i];
            if (!string.IsNullOrEmpty(textValue))
            {
                UIHelper.SetUiLabelText(infoObject.TextLabel, textValue);
                infoObject.IsValid = true;
                ++_validCount;
            }
            else
            {
                infoObject.IsValid = false;
            }
        }

        // Slots without a matching string are marked invalid.
        for (int i = length; i < AlertInfoObjects.Length; ++i)
        {
            AlertInfoObjectContainer infoObject = AlertInfoObjects[i];
            if (infoObject == null)
            {
                continue;
            }

            infoObject.IsValid = false;
        }
    }
}
