// Stand-in for the Nortator SDK's Java plugin (com.nortator.nortatorsdk.plugin.NortatorPluginActivity), the class that
// NortatorController loads as an AndroidJavaClass: a plain sign-in and billing stand-in. It answers the calls the game
// makes as the plugin does, by a message to the object the game named at initialize, in the SDK's "|" format. Its
// sign-in keeps one member per device (its own save under the persistent data path); its billing answers unpaid (the
// failed purchase reply) unless a test's own call pays. A call that no listener waits for is answered with nothing.
using System;
using System.IO;
using UnityEngine;

namespace NortatorPlugin
{
    public static class NortatorPluginActivity
    {
        public const string ClassName = "com.nortator.nortatorsdk.plugin.NortatorPluginActivity";

        static string objectName;
        static bool initialized;
        static string paidOrderId;

        /// <summary>A test's own call: the next purchase is paid, with this order id.</summary>
        public static void PayNextPurchase(string orderId) => paidOrderId = orderId;

        // The device's own save of its member number.
        static string SavePath => Path.Combine(Application.persistentDataPath, "nortator", "member.txt");

        static long SavedMember() => File.Exists(SavePath) ? long.Parse(File.ReadAllText(SavePath)) : -1;

        // A string field: its length, then the text.
        static string Text(string text) => text.Length + "|" + text + "|";

        // UnitySendMessage: the reply to the object the game named.
        static void Send(string method, string message) => GameObject.Find(objectName)?.SendMessage(method, message);

        // The login listener's reply: the member (login type 1, a member; no nickname or profile), or the no-account failure.
        static void AnswerLogin(long memberNo)
        {
            Send("nortator_listener_afterLogin", memberNo < 0 ? "1|" + Text("no account") + "-1|-1|" + Text("") + Text("")
                : "0|" + Text("ok") + "1|" + memberNo + "|" + Text("") + Text(""));
        }

        /// <summary>A static call on the class; what it returns, or null for the default.</summary>
        internal static object CallStatic(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "nortatorInitialize":
                    objectName = (string)args[0];
                    initialized = true;
                    if ((int)args[1] >= 0)
                    {
                        Send("nortator_message_initialize", args[1] + "|0|" + Text("ok"));
                    }
                    break;
                case "nortatorIsInitialize":
                    return initialized;
                case "nortatorIsLogging":
                    // The SDK's log lines in full, the plugin's replies among them.
                    return true;
                case "nortatorLogin":
                case "nortatorContinueLogin":
                    AnswerLogin(SavedMember());
                    break;
                case "nortatorFirstLogin":
                    long memberNo = System.Random.Shared.NextInt64(1000000000L, 10000000000L);
                    Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
                    File.WriteAllText(SavePath, memberNo.ToString());
                    AnswerLogin(memberNo);
                    break;
                case "nortatorLogout":
                    File.Delete(SavePath);
                    break;
                case "nortatorPurchase":
                    string orderId = paidOrderId;
                    paidOrderId = null;
                    Send("nortator_listener_purchaseItem", orderId == null ? "1|" + Text("unpaid") + Text("") : "0|" + Text("ok") + Text(orderId));
                    break;
            }
            return null;
        }
    }
}
