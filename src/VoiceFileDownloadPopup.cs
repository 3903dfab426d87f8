/*
 * Serializable holder for a popup's root object and its two button GameObjects.
 */
using UnityEngine;

[System.Serializable]
public class VoiceFileDownloadPopup {
    public GameObject Root;
    public GameObject OkButton;
    public GameObject CancelButton;
}
