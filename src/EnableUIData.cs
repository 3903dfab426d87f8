/*
 * Speak step that finds a UI object by name and switches its collider on or off, activating the
 * object first when enabling. The static FindObjectByNameCoroutine is the lookup shared with the
 * focus and notice steps. It reports its result through a callback, so callers yield on it as a
 * coroutine and then read a captured local.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class EnableUIData : CustomSpeakData
{
	public EnableUIData()
	{
	}

    public string TargetUi { get; set; }
    public bool Enable { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        if (string.IsNullOrEmpty(TargetUi))
        {
            DebugWrapper.LogError("Empty target name to enable/disable");
            yield break;
        }

        GameObject focusedObject = null;
        // A wait time of zero makes the search poll until the object appears, so this step can
        // block with no limit.
        yield return CoroutineManager.StartCoroutine(FindObjectByNameCoroutine(TargetUi, 0.0f, (o) => focusedObject = o), true);

        if (focusedObject == null)
        {
            DebugWrapper.LogError("Cannot find " + TargetUi);
            yield break;
        }

        DebugWrapper.Log(TargetUi + " found!!");

        // Enable
        if (Enable && !focusedObject.activeInHierarchy)
        {
            // SetActive sets only the object's own flag, so an inactive parent still keeps it
            // inactive in the hierarchy. Disabling never deactivates the object; it only turns the
            // collider off below.
            focusedObject.SetActive(true);   
        }

        // Collider 활성화 비활성화 코드 추가.
        Collider collider = focusedObject.GetComponent<Collider>();
        if (collider != null)
        {
            collider.enabled = Enable;
        }
    }

    /// <summary>
    /// Looks first among the current BaseScene's bound objects and returns on the first name match
    /// without waiting. Otherwise it polls every 0.2 seconds: GameObject.Find covers active
    /// objects, and the UIRoot search also covers inactive children. With maxWaitTime 0 there is no
    /// timeout, and after 5 seconds a warning is logged on each poll. On timeout, onFind receives
    /// null.
    /// </summary>
    public static IEnumerator FindObjectByNameCoroutine(string name, float maxWaitTime, Action<GameObject> onFind)
    {
        BaseScene baseScene = UnityEngine.Object.FindObjectOfType(typeof(BaseScene)) as BaseScene;
        if (baseScene != null && baseScene.BindedObjects != null)
        {
            foreach (GameObject bindedObject in baseScene.BindedObjects)
            {
                if (bindedObject.name == name)
                {
                    if (onFind != null)
                    {
                        onFind (bindedObject);
                    }

                    yield break;
                }
            }
        }

        GameObject foundObject = null;
        DebugWrapper.Log("Start finding object : " + name);

        float startTime = Time.time;
        while (true)
        {
            foundObject = GameObject.Find(name);
            if (foundObject != null)
                break;

            UIRoot uiRoot = PersistentScene.Static.UIRoot;
            if (uiRoot != null)
            {
                Transform[] transforms = uiRoot.GetComponentsInChildren<Transform>(true);
                if (transforms != null && transforms.Length > 0)
                {
                    Transform chidTransform = transforms.FirstOrDefault(e => e.name == name);
                    if (chidTransform)
                    {
                        foundObject = chidTransform.gameObject;
                        break;
                    }
                }
            }

            if (maxWaitTime > 0 && Time.time - startTime > maxWaitTime)
                break;

            if (Time.time - startTime > 5.0f)
            {
                DebugWrapper.LogWarning("Cannot find " + name);
            }

            yield return new WaitForSeconds(0.2f);
        }

        if (onFind != null)
        {
            onFind(foundObject);
        }
    }
}
