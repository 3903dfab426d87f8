// Stand-in for the iTween tweening library: ValueTo does not animate; it sends the final value and the completion message at once.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear,
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Jumps to the end: "onupdate" gets "to", then "oncomplete" gets "oncompleteparams".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Send(args, "onupdate", "onupdatetarget", target, args["to"]);
        Send(args, "oncomplete", "oncompletetarget", target, args["oncompleteparams"]);
    }

    private static void Send(Hashtable args, string methodKey, string targetKey, GameObject target, object value)
    {
        string method = args[methodKey] as string;
        if (method == null)
        {
            return;
        }
        GameObject receiver = args[targetKey] as GameObject ?? target;
        if (value == null)
        {
            receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
