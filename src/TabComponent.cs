/*
 * Base behaviour whose two virtual tab hooks do nothing until a subclass overrides them.
 */
using UnityEngine;

public class TabComponent : MonoBehaviour 
{
    public virtual void OnActive()  {}
    public virtual void OnDeactive(){}
}
