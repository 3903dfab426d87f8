using UnityEngine;

/// <summary>
/// Image effect on a speak scene's contents camera: while the component is on the camera, the
/// camera's picture is drawn in grayscale (the GRAY/GREY command adds it, and removing it ends the
/// effect). Its presence is the whole state.
/// </summary>
public class CameraGrayScaleFx : MonoBehaviour
{
}
