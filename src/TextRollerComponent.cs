/*
 * Scrolls a text continuously by moving two labels that hold the same string along one axis.
 * SetText fills both labels, measures the text along the roll axis, places LastLabel one offset
 * behind FirstLabel, and starts a delayed coroutine that turns RollEnabled on. Each Update then
 * shifts FirstLabel by MovePxPerSec times the frame time with LastLabel trailing at that offset.
 * Once FirstLabel has moved a whole offset from its start, both labels snap back, which makes the
 * loop seamless. Start must run first, since it records the start position and pivot that SetText
 * relies on.
 */
using System.Collections;
using UnityEngine;

public class TextRollerComponent : MonoBehaviour
{
    public enum RollDirection
    {
        None,
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// With None nothing rolls, and PositionLabels deactivates LastLabel.
    /// </summary>
    public RollDirection Direction; // Label을 어느 방향으로 롤링 시킬지 선택

    public UILabel FirstLabel;
    public UILabel LastLabel;

    public float Margin; // 롤링 시 글자 사이에 넣을 여백
    public float MinPositionOffset; // 롤링 되는 문자열의 길이가 이 값보다 작을 때 문자 위치 보정된 여분의 공간
    public float MovePxPerSec; // Label 1초당 이동 속도 (Pixel 단위)
    public float DelayStartSec; // 롤링 딜레이(Sec)

    /// <summary>
    /// Copied from FirstLabel in Start; SetText only measures the text when this pivot matches
    /// Direction.
    /// </summary>
    private UIWidget.Pivot _pivot;
    /// <summary>
    /// Text length along the roll axis in local units, from the last SetText whose pivot matched.
    /// </summary>
    private float _size;
    /// <summary>
    /// FirstLabel's local position at Start; the point both labels reset to.
    /// </summary>
    private Vector3 _initialPosition;

    public bool RollEnabled { get; set; } // 현재 롤링 상태인지 확인 변수

    // Use this for initialization
    private void Start()
    {
        // Both labels are required; without them the component stays idle.
        if (FirstLabel == null || LastLabel == null)
        {
            DebugWrapper.LogWarning("TextRoller: Label is NULL");
            return;
        }

        _initialPosition = FirstLabel.transform.localPosition;

        // UILabel 셋팅 초기화
        _pivot = FirstLabel.pivot;
        UIWidget.Pivot lastLabelPivot = LastLabel.pivot;
        if (_pivot != lastLabelPivot)
        {
            DebugWrapper.LogWarning("TextRoller: Label pivot mismatch, changing according to first");
            // Both labels must share a pivot so that the same offset lines them up.
            LastLabel.pivot = _pivot;
        }

        // 초기값 보정
        Margin = Mathf.Abs(Margin);
        // Only magnitudes are kept because Direction supplies the sign, so negative inspector
        // values become positive; DelayStartSec is left as set.
        MinPositionOffset = Mathf.Abs(MinPositionOffset);
        MovePxPerSec = Mathf.Abs(MovePxPerSec);

        RollEnabled = false;
    }

    private void Update()
    {
        if (RollEnabled)
        {
            UpdateLabelPosition(Time.deltaTime);
        }
    }

    // FirstLabel -> LastLabel 을 연결하여 흘려 보낸다.
    private void UpdateLabelPosition(float deltaTime)
    {
        if (FirstLabel == null || LastLabel == null)
        {
            return;
        }

        Vector3 firstLabelLocalPosition = FirstLabel.transform.localPosition;

        // 시간당 이동 시킬 수치 계산. 프레임은 변동될 수 있으므로 deltaTime 을 곱해서 고르게 이동 시킨다.
        float movePxPerFrame = MovePxPerSec * deltaTime;

        var firstLabelNewPosition=firstLabelLocalPosition;
        var lastLabelNewPosition=firstLabelLocalPosition;

        // Example: MovePxPerSec 60 at a deltaTime of 0.02 moves FirstLabel 1.2 px this frame.
        switch (Direction)
        {
            case RollDirection.Left:
                firstLabelNewPosition = new Vector3(firstLabelLocalPosition.x - movePxPerFrame, firstLabelLocalPosition.y, firstLabelLocalPosition.z);
                // LastLabel trails on the side the text comes from, one offset behind FirstLabel.
                lastLabelNewPosition = new Vector3(firstLabelNewPosition.x + GetOffset(), firstLabelLocalPosition.y, firstLabelLocalPosition.z);
                break;

            case RollDirection.Right:
                firstLabelNewPosition = new Vector3(firstLabelLocalPosition.x + movePxPerFrame, firstLabelLocalPosition.y, firstLabelLocalPosition.z);
                lastLabelNewPosition = new Vector3(firstLabelNewPosition.x - GetOffset(), firstLabelLocalPosition.y, firstLabelLocalPosition.z);
                break;

            case RollDirection.Up:
                firstLabelNewPosition = new Vector3(firstLabelLocalPosition.x, firstLabelLocalPosition.y + movePxPerFrame, firstLabelLocalPosition.z);
                lastLabelNewPosition = new Vector3(firstLabelNewPosition.x, firstLabelLocalPosition.y - GetOffset(), firstLabelLocalPosition.z);
                break;

            case RollDirection.Down:
                firstLabelNewPosition = new Vector3(firstLabelLocalPosition.x, firstLabelLocalPosition.y - movePxPerFrame, firstLabelLocalPosition.z);
                lastLabelNewPosition = new Vector3(firstLabelNewPosition.x, firstLabelLocalPosition.y + GetOffset(), firstLabelLocalPosition.z);
                break;
        }

        // Once FirstLabel has travelled a full offset, LastLabel sits at the start, so both jump back to loop.
        if (Vector3.Distance(firstLabelNewPosition, _initialPosition) >= GetOffset())
        {
            // Example: with an offset of 220, both labels reset after FirstLabel has moved 220 px;
            // the straight-line distance equals the axis travel because only one axis changes.
            PositionLabels(_initialPosition, GetOffset());
            return;
        }

        FirstLabel.transform.localPosition = firstLabelNewPosition;
        LastLabel.transform.localPosition = lastLabelNewPosition;
    }

    public void SetText(string text)
    {
        if (FirstLabel == null || LastLabel == null)
        {
            return;
        }

        // Rolling stops while the text and measurement change, then restarts after DelayStartSec.
        RollEnabled = false;

        UIHelper.SetUiLabelText(FirstLabel, text);
        UIHelper.SetUiLabelText(LastLabel, text);

        // Only a pivot on the leading edge gives a measurement: Left for Left, Right for Right,
        // Top for Up, Bottom for Down. relativeSize times localScale turns the label's size into
        // parent units.
        if ((Direction == RollDirection.Left && _pivot == UIWidget.Pivot.Left) ||
            (Direction == RollDirection.Right && _pivot == UIWidget.Pivot.Right))
        {
            _size = FirstLabel.relativeSize.x * FirstLabel.transform.localScale.x;
        }
        else if ((Direction == RollDirection.Up && _pivot == UIWidget.Pivot.Top) ||
                 (Direction == RollDirection.Down && _pivot == UIWidget.Pivot.Bottom))
        {
            _size = FirstLabel.relativeSize.y * FirstLabel.transform.localScale.y;
        }
        else
        {
            // On a mismatch _size keeps its previous value.
            DebugWrapper.LogWarning("TextRoller: Direction and Pivot not matching as expected");
        }

        PositionLabels(_initialPosition, GetOffset());
        StartRollingWithDelay(DelayStartSec);
    }

    private float GetOffset()
    {
        // Example: text 80 wide plus a Margin of 20 gives 100, but with MinPositionOffset at 150
        // short texts are spaced 150 apart instead.
        return Mathf.Max(_size + Margin, MinPositionOffset);
    }

    // 초기 위치 로컬 포지션 생성.
    private void PositionLabels(Vector3 localOrigin, float lastOffset)
    {
        if (FirstLabel == null || LastLabel == null)
        {
            return;
        }

        // FirstLabel starts at localOrigin, and LastLabel is placed lastOffset away on the
        // trailing side.
        FirstLabel.transform.localPosition = localOrigin;
        
        switch (Direction)
        {
            case RollDirection.Left:
                LastLabel.transform.localPosition = new Vector3(localOrigin.x + lastOffset, localOrigin.y, localOrigin.z);
                break;

            case RollDirection.Right:
                LastLabel.transform.localPosition = new Vector3(localOrigin.x - lastOffset, localOrigin.y, localOrigin.z);
                break;

            case RollDirection.Up:
                LastLabel.transform.localPosition = new Vector3(localOrigin.x, localOrigin.y - lastOffset, localOrigin.z);
                break;

            case RollDirection.Down:
                LastLabel.transform.localPosition = new Vector3(localOrigin.x, localOrigin.y + lastOffset, localOrigin.z);
                break;

            default:
                LastLabel.gameObject.SetActive(false);
                break;
        }
    }

    public void StartRollingWithDelay(float delay)
    {
        StartCoroutine(DelayStartRolling(delay));
    }

    private IEnumerator DelayStartRolling(float delay)
    {
        // Rolling stays off while the timer counts down, and the loop checks the timer once per
        // frame.
        RollEnabled = false;

        // 딜레이 타이머
        ClientNormalTimeManager timer = new ClientNormalTimeManager(delay);
        while (timer.CheckProcessNotEnd())
        {
            yield return null;
        }

        RollEnabled = true;
    }
}
