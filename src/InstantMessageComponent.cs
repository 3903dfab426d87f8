/*
 * Fades its game object in, holds it at full alpha, fades it out over three equal intervals, and
 * then hides it. Reset restarts the cycle.
 */
using UnityEngine;

public class InstantMessageComponent : MonoBehaviour 
{
    float _interval;
    float _elapsedTime;

    void OnEnable()
    {

    }
    
    void Update()
    {
        // A zero or negative interval leaves the object untouched and avoids dividing by zero.
        // Zero is also the value before Reset is first called.
        if (_interval <= 0.0f)
            return;

        _elapsedTime += Time.deltaTime;

        if (_elapsedTime < _interval)
        {
            UIHelper.SetUiWidgetAlpha(gameObject, _elapsedTime / _interval);
        }
        else if (_elapsedTime < _interval * 2)
        {
            UIHelper.SetUiWidgetAlpha(gameObject, 1.0f );
        }
        else if (_elapsedTime < _interval * 3 )
        {
            // Example: with interval 2 and elapsed time 5, alpha is (6 - 5) / 2 = 0.5.
            UIHelper.SetUiWidgetAlpha(gameObject, (_interval * 3 - _elapsedTime) / _interval);
        }
        else
        {
            UIHelper.EnableGameObject(gameObject, false);
        }
    }

    public void Reset(float interval)
    {
        _interval = interval;
        _elapsedTime = 0.0f;

        UIHelper.SetUiWidgetAlpha(gameObject, 0.0f );
        UIHelper.EnableGameObject(gameObject, true);
    }
}
