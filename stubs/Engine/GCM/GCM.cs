// Stand-in for the Unity GCM (Google Cloud Messaging) push plugin: holds the receiver and callbacks it is given; no push service is reached, so none is ever called.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GCM
{
    private static GameObject receiver;
    private static Action<string> onError;
    private static Action<Dictionary<string, object>> onMessage;
    private static Action<string> onRegistered;
    private static Action<string> onUnregistered;
    private static Action<int> onDeleteMessages;

    public static void Initialize(GameObject gameObject)
    {
        receiver = gameObject;
    }

    public static void Register(string[] senderIds)
    {
    }

    public static void Unregister()
    {
    }

    public static void SetErrorCallback(Action<string> callback)
    {
        onError = callback;
    }

    public static void SetMessageCallback(Action<Dictionary<string, object>> callback)
    {
        onMessage = callback;
    }

    public static void SetRegisteredCallback(Action<string> callback)
    {
        onRegistered = callback;
    }

    public static void SetUnregisteredCallback(Action<string> callback)
    {
        onUnregistered = callback;
    }

    public static void SetDeleteMessagesCallback(Action<int> callback)
    {
        onDeleteMessages = callback;
    }
}
