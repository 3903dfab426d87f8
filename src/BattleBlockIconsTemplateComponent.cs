/*
 * Shows one icon per blocking flag set on a skill, reusing instantiated copies of a hidden
 * template. SetData turns the skill's block fields into a list of fixed buff numbers and hands
 * each to BuildUiTexture, which grows the pool on demand, assigns the icon material and positions
 * it; leftover pool entries are hidden. Count and the width properties describe the last layout so
 * callers can place neighbouring UI. Clicks on an icon are forwarded to the scene with the
 * matching buff data.
 */
using System.Collections.Generic;
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// HP바 머리 위의 차단 마크 표시 컴포넌트
/// </summary>
public class BattleBlockIconsTemplateComponent : MonoBehaviour
{
    public PartyBattleScene Scene;
    public GameObject Root;
    public BlockIconTemplateComponent Template;
    public bool ArrangeRight;
    /// <summary>
    /// Icon edge length and gap, used both to scale and place each icon and in the width
    /// properties.
    /// </summary>
    public float Size = 48;
    public float Interval = 8;

    // HP 바의 표시 뷰의 메모리 관리 목적으로 Reusable 컴포넌트로 관리
    private readonly List<BlockIconTemplateComponent> _templates = new List<BlockIconTemplateComponent>();

    /// <summary>
    /// Number of icons laid out by the last non-null SetData.
    /// </summary>
    public int Count { get; private set; }

    public float TotalWidth
    {
        get
        {
            // Width of Count icons plus the gaps between them; with Count 3, Size 48 and Interval
            // 8 this is 144 + 16 = 160, and 0 when Count is 0.
            float computedWidth = Size * (float)Count;
            float margin = Interval * Mathf.Max(Count - 1, 0);
            float totalWidth = computedWidth + margin;
            return totalWidth;
        }
    }

    public float TotalWidthWithInterval
    {
        // Adds one trailing gap, so 160 becomes 168 with the values above.
        get { return TotalWidth + Interval; }
    }

    private void Awake()
    {
        // The template is only a source for copies; hiding it keeps the original from showing
        // among them.
        UIHelper.EnableGameObject(Template, false);
    }

    private float _offsetX;

    /// <summary>
    /// 설정된 스킬 데이터에서 차단 마크 Up 표시
    /// </summary>
    /// <param name="skillData">스킬 데이터</param>
    /// <param name="offsetX">차단 마크 UI 시작점</param>
    public void SetData(SkillData skillData, float offsetX)
    {
        // Hp Bar에 Off스크린으로 표시하는 HUD는 null처리함
        if (skillData == null)
        {
            foreach (var iconTemplate in _templates)
            {
                UIHelper.EnableGameObject(iconTemplate, false);
            }

            return;
        }

        _offsetX = offsetX;

        // Buff numbers looked up in BuffDataManager for the icon material; their order here is the
        // display order.
        List<int> list = new List<int>();
        if (skillData.BlockTaunt > 0)
        {
            list.Add(-101);
        }

        if (skillData.BlockInterrupt > 0)
        {
            list.Add(-104);
        }

        if (skillData.BlockDodge > 0)
        {
            list.Add(-103);
        }

        if (skillData.BlockReflect > 0)
        {
            list.Add(-102);
        }

        Count = list.Count;

        // Right arrangement reverses the list and negates x in BuildUiTexture. The icons grow
        // leftwards but keep the same left-to-right order: a, b, c become c at -offsetX, with b
        // and a further left.
        if (ArrangeRight)
        {
            list.Reverse();
        }

        for (int index = 0; index < list.Count; ++index)
        {
            // 차단마크 아이콘 걸린 개수 만큼
            BuildUiTexture(list[index], index);
        }

        // 재사용되고 남은 아이콘은 Off
        for (int index = list.Count; index < _templates.Count; ++index)
        {
            UIHelper.EnableGameObject(_templates[index], false);
        }
    }

    private void BuildUiTexture(int buffNumber, int imageIndex)
    {
        // Pads the pool with nulls so imageIndex is a valid slot; the copy itself is created
        // lazily below.
        if (_templates.Count <= imageIndex)
        {
            for (int index = _templates.Count; index <= imageIndex; ++index)
            {
                _templates.Add(null);
            }
        }

        if (_templates[imageIndex] == null)
        {
            GameObject o = Instantiate(Template.gameObject) as GameObject;
            if (o != null)
            {
                // The click callback is wired once when the copy is created and is kept on reuse.
                o.transform.parent = Root.transform;
                var component = o.GetComponent<BlockIconTemplateComponent>();
                _templates[imageIndex] = component;
                if (component != null)
                {
                    component.OnClickFunc = OnClickFunc;
                }
            }
        }

        BlockIconTemplateComponent iconTemplate = _templates[imageIndex];
        if (iconTemplate != null)
        {
            UIHelper.EnableGameObject(iconTemplate, true);
            BattleBuffTemplateComponent.BuildBuffIconMaterial(buffNumber, ref iconTemplate.UITexture);
            iconTemplate.BuffId = buffNumber;
            iconTemplate.transform.localScale = new Vector3(Size, Size, 1.0f);
            // Each slot steps by Size plus Interval from the start point; with offsetX 10, Size 48
            // and Interval 8, index 2 sits at 122, or at -122 when arranged right.
            float offset = _offsetX + (Size + Interval) * imageIndex;
            if (!ArrangeRight)
            {
                iconTemplate.transform.localPosition = new Vector3(offset, 0.0f, 0.0f);
            }
            else
            {
                iconTemplate.transform.localPosition = new Vector3(-offset, 0.0f, 0.0f);
            }
        }
    }

    private void OnClickFunc(BlockIconTemplateComponent component, int buffId)
    {
        // Clicks are dropped when no scene is assigned or the buff number has no data.
        if (Scene == null || component == null)
        {
            return;
        }

        BuffData buffData = PersistentScene.Static.BuffDataManager.GetData(buffId);
        if (buffData != null)
        {
            Scene.OnClickBlockIcon(component, buffData);
        }
    }
}
