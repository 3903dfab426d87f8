/*
 * Turns localization keys into display text and fills {name} placeholders. Arguments come either
 * as a JSON object or as alternating name/value pairs. Error messages use an ERROR_ prefix and
 * fall back to the bare key when untranslated. Client texts use a TEXT_ prefix.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.ClientTextKey;
using UnityEngine;

public static class UtilityLocalize
{
    public static string Localize(string key, string json, string originalMessage = "")
    {
        if (string.IsNullOrEmpty(key))
            return string.Empty;

        if (string.IsNullOrEmpty(json))
            return GetLocalizedMessage(key, originalMessage);

        var dictionary = JSonHelper.GetDictionary(json);
        return Localize(key, dictionary, originalMessage);
    }

    public static string Localize(string key, Dictionary<string, object> arguments, string originalMessage = "")
    {
        string message = GetLocalizedMessage(key, originalMessage);
        if (arguments == null)
            return message;

        foreach (var argument in arguments)
            message = message.Replace("{" + argument.Key.ToString() + "}", argument.Value.ToString());

        return message;
    }

    private static string GetLocalizedMessage(string key, string originalMessage)
    {
        string message = Localization.Localize(key);
        // A result equal to the key is taken as untranslated. Only then, and only with a non-empty
        // fallback, is the fallback used.
        if (!string.IsNullOrEmpty(originalMessage) &&
            message == key)
        {
            message = originalMessage;
        }

        return message;
    }

    public static string GetErrorMessage(BaseSocketItem.ErrorMessageKey messageKey, string messageArgsJson = null)
    {
        return GetErrorMessage(messageKey.ToString(), messageArgsJson);
    }

    public static string GetErrorMessage(string messageKey, string messageArgsJson = null)
    {
        // The bare key is the fallback, so an untranslated error shows its key.
        return Localize("ERROR_" + messageKey, messageArgsJson, messageKey);
    }


    public static string GetClientTextMessage(MessageKey messageKey, params object[] args)
    {
        return GetClientTextMessage(messageKey.ToString(), args);
    }

    public static string GetClientTextMessage(string messageKey, params object[] args)
    {
        var dictionary = new Dictionary<string, object>();
        // args are read in name/value pairs, e.g. ("count", 3, "name") sets {count} to 3 and
        // ignores the odd item at the end.
        for (var i = 0; i < args.Length / 2; i++)
        {
            var key = args[i * 2].ToString();
            var arg = args[i * 2 + 1].ToString();
            dictionary[key] = arg;
        }

        return Localize("TEXT_" + messageKey, dictionary);
    }
}
