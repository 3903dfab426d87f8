/*
 * Shows a character model, a looping animation clip and an optional effect prefab, each picked
 * from four button slots, through a 3D UI camera. Start puts the two UI cameras and their children
 * on separate layers. A coroutine then wires the buttons and loads slot 0 of the animation and
 * character lists. Choosing a character destroys the old model and the current camera component's
 * object, loads the new prefab under the avatar anchor and replays the remembered animation name.
 * Dragging spins the avatar anchor, a tap toggles a full-body or torso camera position, and Update
 * resets the camera unless a loaded DressRoomCameraComponent manages it.
 */
using System.Collections;
using UnityEngine;

public class DressRoomScene : BaseScene
{
    private const float BaseLocalScale = 180f;
    private const float BaseAvatarRotateY = 180f;
    /// <summary>
    /// Accumulated drag distance at which a press counts as a rotate drag instead of a tap; e.g.
    /// deltas of magnitude 2 and then 3.5 reach 5.5, which passes 5 and suppresses the click.
    /// </summary>
    private const float IgnoreTabMag = 5f;

    public CameraObjectContainer CameraObjects;
    public AvatarObjectContainer AvatarObjects;
    public DressRoomGameObjectContainer DressRoomGameObjects;

    private Animation _avatarAnimation;
    private DressRoomCameraComponent _dressRoomCameraComponent;
    private GameObject _avatarEffect;

    /// <summary>
    /// Running sum of drag delta magnitudes since the last press; OnAvatarPress resets it, and it
    /// stops growing once it reaches IgnoreTabMag.
    /// </summary>
    private float _avatarMovedMag;

    /// <summary>
    /// Set once a drag passes IgnoreTabMag so the click that follows does not toggle the view mode;
    /// cleared only on the next press-down.
    /// </summary>
    private bool _ignoreClick;

    private const string BackgroundUiLayerName = "3DBackgroundUI";
    private const string ObjectUiLayerName = "3DObjects";

    private string _characterPath = string.Empty;
    /// <summary>
    /// Kept between clicks so a character change can replay the same clip on the new model.
    /// </summary>
    private string _animationName = string.Empty;
    private string _effectPath = string.Empty;

    [System.Serializable]
    public class CameraObjectContainer
    {
        public UICamera UiCamera3D;
        public UICamera UiCamera3DBackground;
    }

    [System.Serializable]
    public class AvatarObjectContainer
    {
        public GameObject AvatarPosition;
        public GameObject FixedPosition;
    }

    [System.Serializable]
    public class DressRoomGameObjectContainer
    {
        public GameObject AvatarSwipeButton;
        /// <summary>
        /// The handler registration reads indices 0 to 3 of each array directly, so each array
        /// needs at least four entries.
        /// </summary>
        public DressRoomButtonObject[] ButtonAnimation;
        public DressRoomButtonObject[] ButtonEffect;
        public DressRoomButtonObject[] ButtonCharacter;
    }

    [System.Serializable]
    public class DressRoomButtonObject
    {
        public GameObject Button;
        /// <summary>
        /// Passed to Resources.Load for character and effect slots, and used as the clip name for
        /// animation slots.
        /// </summary>
        public string ResourceName;
        public float Scale;
        public Vector3 Location;
        /// <summary>
        /// For effects only: true parents the effect to the rotating avatar anchor, false to the
        /// fixed anchor.
        /// </summary>
        public bool Swipable;
    }

    private enum ViewModeType
    {
        Body = 0,
        Torso,
    }

    private ViewModeType _viewModeType;

    /// <summary>
    /// The torso view sits 50 units higher and 120 units closer along z than the full-body view.
    /// </summary>
    private readonly Vector3 _baseCameraPosition = new Vector3(0f, 0f, -220f);
    private readonly Vector3 _torsoCameraPosition = new Vector3(0f, 50f, -100f);

    /// <summary>
    /// Cross-fade time in seconds used when switching clips.
    /// </summary>
    private float _fadeLength = 0.2f;
    /// <summary>
    /// Captured from the 3D camera in InitCamera and restored by every ChangeViewMode call; stays
    /// zero if UiCamera3D is not assigned.
    /// </summary>
    private float _baseFOV;

    private int _backgroundUiLayer;
    private int _backgroundUiLayerMask;
    private int _objectUiLayer;
    private int _objectUiLayerMask;

    #region Unity Method
	void Awake ()
	{
	
	}
	
    protected virtual void Start () {
        _backgroundUiLayer = LayerMask.NameToLayer(BackgroundUiLayerName);
        // Turns the layer index into a single-bit mask; e.g. layer 9 becomes 512.
        _backgroundUiLayerMask = 1<<_backgroundUiLayer;

        _objectUiLayer = LayerMask.NameToLayer(ObjectUiLayerName);
        _objectUiLayerMask = 1<<_objectUiLayer;

        // Must run after the layer indices and masks above are set, because InitCamera reads them.
        InitCamera();

        // The coroutine never yields a value, so all button wiring and initial loading finish
        // inside this Start call.
        StartCoroutine(LoadBattleResource());
    }

    IEnumerator LoadBattleResource()
    {
        // 스테이터스 정보 초기화
        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Each handler is bound to a fixed slot index, so the order of entries in the inspector
        // arrays decides what each button does.
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonAnimation[0].Button, gameObject, OnClickAnim1);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonAnimation[1].Button, gameObject, OnClickAnim2);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonAnimation[2].Button, gameObject, OnClickAnim3);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonAnimation[3].Button, gameObject, OnClickAnim4);

        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonEffect[0].Button, gameObject, OnClickEffect1);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonEffect[1].Button, gameObject, OnClickEffect2);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonEffect[2].Button, gameObject, OnClickEffect3);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonEffect[3].Button, gameObject, OnClickEffect4);

        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonCharacter[0].Button, gameObject, OnClickCharacter1);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonCharacter[1].Button, gameObject, OnClickCharacter2);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonCharacter[2].Button, gameObject, OnClickCharacter3);
        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.ButtonCharacter[3].Button, gameObject, OnClickCharacter4);

        UIHelper.RegisterUIButtonHandler(DressRoomGameObjects.AvatarSwipeButton, gameObject, OnAvatarClick);
        // Drag and press callbacks exist only if the swipe button carries this component; without
        // it, drags never rotate and every tap toggles the view.
        UICustomDragPanelContents dragPanelContent = DressRoomGameObjects.AvatarSwipeButton.GetComponent<UICustomDragPanelContents>();
        if (dragPanelContent != null)
        {
            dragPanelContent.OnDragDelegate = OnAvatarDrag;
            dragPanelContent.OnPressDelegate = OnAvatarPress;
        }

        // 초기 모드로 이동
        ChangeViewMode(ViewModeType.Body, ViewModeType.Body);

        // Order matters: the animation slot sets _animationName first (ChangeAnimation does
        // nothing yet because no avatar exists), then loading the character replays that name on
        // the new model.
        OnClickAnim1();
        OnClickCharacter1();

        yield break;
    }
    #endregion

    protected void OnDestroy ()
	{
    }

    #region Camera
    private void InitCamera()
    {
        // 3D UI 레이어 설정
        UICamera uiCamera = CameraObjects.UiCamera3D;
        if(uiCamera != null)
        {
            // The 3D camera then only renders and receives UI events for objects on the object
            // layer.
            uiCamera.eventReceiverMask = _objectUiLayerMask;

            uiCamera.camera.cullingMask = _objectUiLayerMask;

            // Passing true includes inactive children, so objects activated later already carry
            // the layer.
            Transform[] childTransforms = uiCamera.GetComponentsInChildren<Transform>(true);
            foreach(Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = _objectUiLayer;
            }

            _baseFOV = uiCamera.camera.fieldOfView;
        }

        uiCamera = CameraObjects.UiCamera3DBackground;
        if (uiCamera != null)
        {
            // The background camera gets the same treatment on its own layer, keeping the two
            // cameras' objects and input apart.
            uiCamera.eventReceiverMask = _backgroundUiLayerMask;

            uiCamera.camera.cullingMask = _backgroundUiLayerMask;

            Transform[] childTransforms = uiCamera.GetComponentsInChildren<Transform>(true);
            foreach (Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = _backgroundUiLayer;
            }
        }
    }
    #endregion

    #region Animation
    private void OnClickAnim1()
    {
        // Stored before playing so OnClickCharacterSub can reapply it after swapping the model.
        _animationName = DressRoomGameObjects.ButtonAnimation[0].ResourceName;
        ChangeAnimation(_animationName);
    }

    private void OnClickAnim2()
    {
        _animationName = DressRoomGameObjects.ButtonAnimation[1].ResourceName;
        ChangeAnimation(_animationName);
    }

    private void OnClickAnim3()
    {
        _animationName = DressRoomGameObjects.ButtonAnimation[2].ResourceName;
        ChangeAnimation(_animationName);
    }

    private void OnClickAnim4()
    {
        _animationName = DressRoomGameObjects.ButtonAnimation[3].ResourceName;
        ChangeAnimation(_animationName);
    }

    private void ChangeAnimation (string animationName )
    {
        // Names with no matching clip on the avatar are ignored, leaving the current clip playing.
        if (_avatarAnimation != null && _avatarAnimation.GetClip (animationName )) {
            _avatarAnimation.CrossFade (animationName, _fadeLength);
        }
    }
    #endregion

    #region Effect
    private void OnClickEffect1()
    {
        // Each effect handler copies its slot's name, scale, swipe flag and position into
        // ChangeEffect.
        _effectPath = DressRoomGameObjects.ButtonEffect[0].ResourceName;
        float scale = DressRoomGameObjects.ButtonEffect[0].Scale;
        bool swipable = DressRoomGameObjects.ButtonEffect[0].Swipable;
        Vector3 location =  DressRoomGameObjects.ButtonEffect[0].Location;
        ChangeEffect(_effectPath, scale, swipable, location);
    }

    private void OnClickEffect2()
    {
        _effectPath = DressRoomGameObjects.ButtonEffect[1].ResourceName;
        float scale = DressRoomGameObjects.ButtonEffect[1].Scale;
        bool swipable = DressRoomGameObjects.ButtonEffect[1].Swipable;
        Vector3 location =  DressRoomGameObjects.ButtonEffect[1].Location;
        ChangeEffect(_effectPath, scale, swipable, location);
    }

    private void OnClickEffect3()
    {
        _effectPath = DressRoomGameObjects.ButtonEffect[2].ResourceName;
        float scale = DressRoomGameObjects.ButtonEffect[2].Scale;
        bool swipable = DressRoomGameObjects.ButtonEffect[2].Swipable;
        Vector3 location =  DressRoomGameObjects.ButtonEffect[2].Location;
        ChangeEffect(_effectPath, scale, swipable, location);
    }

    private void OnClickEffect4()
    {
        _effectPath = DressRoomGameObjects.ButtonEffect[3].ResourceName;
        float scale = DressRoomGameObjects.ButtonEffect[3].Scale;
        bool swipable = DressRoomGameObjects.ButtonEffect[3].Swipable;
        Vector3 location =  DressRoomGameObjects.ButtonEffect[3].Location;
        ChangeEffect(_effectPath, scale, swipable, location);
    }

    private void ChangeEffect (string effectName, float scale, bool swipable, Vector3 location)
    {
        // Only one effect exists at a time; the old one is destroyed before the load, so an
        // unknown resource name leaves no effect.
        if (_avatarEffect != null) {
            Destroy (_avatarEffect.gameObject);
            _avatarEffect = null;
        }

        // Resources.Load returns null for a path it cannot find, which ends the change with no
        // effect shown.
        Object resourceObject = Resources.Load (effectName);
        if (resourceObject == null) {
            return;
        }

        Object instantiatedObject = Instantiate (resourceObject);
        GameObject instantiateGameObject = instantiatedObject as GameObject;

        if (instantiateGameObject == null) {
            return;
        }

        // Activated explicitly so prefabs saved in an inactive state still appear.
        instantiateGameObject.SetActive(true);
        // Swipable effects follow the drag rotation because they sit under the anchor that
        // OnAvatarDrag rotates.
        instantiateGameObject.transform.parent = swipable ? AvatarObjects.AvatarPosition.transform : AvatarObjects.FixedPosition.transform;
        instantiateGameObject.transform.localPosition = location;
        instantiateGameObject.transform.localScale = new Vector3(scale, scale, scale);
        instantiateGameObject.transform.localRotation = Quaternion.identity;

        // Takes the layer of the chosen anchor so the effect is drawn by whichever camera renders
        // that anchor.
        int avatarLayer = swipable ? AvatarObjects.AvatarPosition.gameObject.layer : AvatarObjects.FixedPosition.gameObject.layer;

        // 레이어 설정
        Transform[] childTransforms = instantiateGameObject.GetComponentsInChildren<Transform>(true);
        foreach(Transform childTransform in childTransforms)
        {
            childTransform.gameObject.layer = avatarLayer;
        }

        _avatarEffect = instantiateGameObject;

        // 카메라 세팅
        DressRoomCameraComponent effectCameraComponent = instantiateGameObject.GetComponentInChildren<DressRoomCameraComponent>();
        if(effectCameraComponent != null)
        {
            _dressRoomCameraComponent = effectCameraComponent;
            _dressRoomCameraComponent.Camera = CameraObjects.UiCamera3D;
        }
    }
    #endregion

    #region Character
    private void OnClickCharacter1()
    {
        // Each character handler only passes its slot index to the shared routine.
        OnClickCharacterSub(0);
    }

    private void OnClickCharacter2()
    {
        OnClickCharacterSub(1);
    }

    private void OnClickCharacter3()
    {
        OnClickCharacterSub(2);
    }

    private void OnClickCharacter4()
    {
        OnClickCharacterSub(3);
    }

    private void OnClickCharacterSub(int index)
    {
        _characterPath = DressRoomGameObjects.ButtonCharacter[index].ResourceName;
        float scale = DressRoomGameObjects.ButtonCharacter[index].Scale;

        ChangeAvater(_characterPath, scale, index);

        // Reapplies the remembered clip so the new model plays what was playing before.
        ChangeAnimation(_animationName);
    }

    private void ChangeAvater(string resourceName, float scale, int debugIndex)
    {
        // Old model and camera component are removed before loading, so a failed load leaves no
        // avatar and Update keeps resetting the camera.
        if( _avatarAnimation != null)
        {
            Destroy(_avatarAnimation.gameObject);
            _avatarAnimation = null;
        }

        if(_dressRoomCameraComponent != null)
        {
            Destroy(_dressRoomCameraComponent.gameObject);
            _dressRoomCameraComponent = null;
        }

        Object resourceObject = Resources.Load(resourceName);

        if(resourceObject == null)
        {
            return;
        }

        Object instantiatedObject = Instantiate(resourceObject);
        GameObject instantiateGameObject = instantiatedObject as GameObject;

        if(instantiateGameObject == null)
        {
            return;
        }

        // Placed at the anchor's origin; because drags rotate the anchor, a new model keeps the
        // current spin.
        instantiateGameObject.transform.parent = AvatarObjects.AvatarPosition.transform;
        instantiateGameObject.transform.localPosition = Vector3.zero;
        instantiateGameObject.transform.localScale = new Vector3(scale, scale, scale);
        instantiateGameObject.transform.localRotation = new Quaternion(0, BaseAvatarRotateY, 0, 0);

        // 레이어 설정
        Transform[] childTransforms = instantiateGameObject.GetComponentsInChildren<Transform>(true);
        // All children, inactive ones included, take the avatar anchor's layer so the 3D camera
        // culls them consistently.
        foreach(Transform childTransform in childTransforms)
        {
            childTransform.gameObject.layer = AvatarObjects.AvatarPosition.gameObject.layer;
        }

        _avatarAnimation = instantiateGameObject.GetComponent<Animation>();
        // Loop makes the selected clip repeat until another one is chosen.
        _avatarAnimation.wrapMode = WrapMode.Loop;

        // 카메라 세팅
        _dressRoomCameraComponent = instantiateGameObject.GetComponentInChildren<DressRoomCameraComponent>();
        if(_dressRoomCameraComponent != null)
        {
            _dressRoomCameraComponent.Camera = CameraObjects.UiCamera3D;
        }
    }
    #endregion

    #region Avater Rotate
    private void OnAvatarClick()
    {
        // 드래그 입력값이 기준치 이상면 클릭 이벤트 발생하지 않도록 처리
        if( _ignoreClick )
        {
            return;
        }

        ViewModeType prevViewModeType = _viewModeType;

        // Tapping toggles between the two modes.
        switch( _viewModeType)
        {
            case ViewModeType.Body:
                _viewModeType = ViewModeType.Torso;
                break;
            case ViewModeType.Torso:
                _viewModeType = ViewModeType.Body;
                break;
        }

        ChangeViewMode(prevViewModeType, _viewModeType);
    }

    private void OnAvatarDrag(Vector2 delta)
    {
        // Only horizontal movement rotates, but the full delta length counts toward the tap
        // threshold.
        float amount = delta.x;

        if (_avatarMovedMag < IgnoreTabMag)
        {
            _avatarMovedMag += delta.magnitude;
        }

        // Rotation starts only after the threshold; e.g. x-deltas of 3 then 3: the first brings
        // the sum to 3 and does nothing, the second brings it to 6 and turns the anchor by -3
        // degrees about y.
        if(_avatarMovedMag >= IgnoreTabMag)
        {
            _ignoreClick = true;

            // Drags rotate nothing while no avatar is loaded.
            if (_avatarAnimation != null)
            {
                AvatarObjects.AvatarPosition.transform.Rotate(0.0f, -amount, 0.0f);
            }
        }
    }

    private void OnAvatarPress(bool bPressed)
    {
        // Only press-down resets; release leaves _ignoreClick as it is, so OnAvatarClick can still
        // read it.
        if(bPressed)
        {
            _ignoreClick = false;
            _avatarMovedMag = 0.0f;
        }
    }
    #endregion

    #region View
    private void ChangeViewMode(ViewModeType prevViewModeType, ViewModeType viewModeType)
    {
        // Falls back to the full-body position for any mode the switch does not list.
        Vector3 cameraPosition = _baseCameraPosition;

        switch(viewModeType)
        {
            case ViewModeType.Body:
                cameraPosition = _baseCameraPosition;
                break;
            case ViewModeType.Torso:
                cameraPosition = _torsoCameraPosition;
                break;
        }

        // Rotation and field of view are reset too, undoing anything a camera component changed
        // once it stops managing the camera.
        CameraObjects.UiCamera3D.transform.localPosition = cameraPosition;
        CameraObjects.UiCamera3D.transform.rotation = Quaternion.identity;
        CameraObjects.UiCamera3D.camera.fieldOfView = _baseFOV;
    }

    /// <summary>
    /// Runs every frame, so any other movement of UiCamera3D is overwritten unless a camera
    /// component manages it.
    /// </summary>
    private void Update()
    {
        if(!CheckCameraManaged())
        {
            ChangeViewMode(_viewModeType, _viewModeType);
        }
    }

    private bool CheckCameraManaged()
    {
        // True only when a camera component is loaded and its ManageCamera flag is set.
        if(_dressRoomCameraComponent != null
            && _dressRoomCameraComponent.ManageCamera)
        {
            return true;
        }

        return false;
    }
    #endregion
}
