using UnityEngine;
using Xunit;

// The engine stand-in is one world of static state, driven from one thread as Unity's main thread is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class EngineTests
    {
        [Fact]
        public void SmartClippingSizesOnEnableAndAgainAtTheEndOfTheFrame()
        {
            var root = new GameObject("UI Root");
            var uiRoot = root.AddComponent<UIRoot>();
            uiRoot.automatic = false;
            uiRoot.manualHeight = Screen.height / 2;
            var camera = new GameObject("Camera").AddComponent<Camera>();
            camera.transform.parent = root.transform;

            var panel = new GameObject("Panel");
            panel.transform.parent = root.transform;
            panel.SetActive(false);
            panel.AddComponent<UIPanel>();
            var clipping = panel.AddComponent<UISmartClipping>();
            clipping.uiCamera = camera;
            clipping.clipperSizeSettings = new UISmartClipping.ClipperSize { style = UISmartClipping.Style.Both, relativeSize = new Vector2(0.5f, 0.5f) };
            clipping.clipperCenterSettings = new UISmartClipping.ClipperCenter();

            // OnEnable finds the root and the panel and sizes the clip in root units (half the screen here).
            panel.SetActive(true);
            var target = panel.GetComponent<UIPanel>();
            Assert.Equal(new Vector4(0, 0, Screen.width / 4f, Screen.height / 4f), target.clipRange);

            // Update does not size it again; the coroutine does, once the frame has ended.
            clipping.clipperSizeSettings.relativeSize = Vector2.one;
            clipping.InvokeUpdateOnce();
            Assert.Equal(Screen.width / 4f, target.clipRange.z);
            EngineLoop.RunFrame(0.02f);
            Assert.Equal(new Vector4(0, 0, Screen.width / 2f, Screen.height / 2f), target.clipRange);

            Object.DestroyImmediate(root);
        }
    }
}
