/*
 * Builds a help popup with two views: a list of help titles fetched from the server, and a page of
 * images and text for one chosen title. RequestHelpTitleList fills the title grid. Clicking a
 * title with a non-negative index calls RequestHelpContent. Its response starts BuildContentList
 * together with a loading-panel coroutine, and the two share the _buildContentsFinished flag.
 * BuildContentList stacks clones of the hidden templates under DragableRoot from top to bottom,
 * using the static ContentsPositionY as a cursor that each item moves down. It then fits the drag
 * collider to the final cursor. The previous button returns to the title list and restores the
 * scroll panel's cached position and clipping.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Shared;
using GameMessage;
using Shared.DataClass;

public class PopupHelpComponent : MonoBehaviour
{
    #region PublicVariables

    public       GameObject           HelpTitleRoot;
    public       GameObject           HelpContentRoot;
    public       GameObject           TopBackground;
    public       UIGrid               TitleGrid;

    public       GameObject           HelpTitleTemplate;
    public       GameObject           HelpImageTemplate;
    public       GameObject           HelpLabelTemplate;
    public       GameObject           PrevButton;

    public       UIWidget             TopPaddingTemplate;
    public       UIWidget             BottomPaddingTemplate;
    public       GameObject           DragableRoot;

    /// <summary>
    /// Vertical gap added below every image and text item, and again above the cloned previous
    /// button.
    /// </summary>
    public       int                  ContentPaddingPx = 30;
    /// <summary>
    /// Extra gap added below the first content item, but only when that item is text, and again
    /// above the cloned previous button.
    /// </summary>
    public       int                  TitleExtraPaddingPx = 14;
    
    #endregion


    #region PrivateVariables

    /// <summary>
    /// Title entries in the order they were added. AddHelpList scans this list to decide whether a
    /// new title is the first of its group.
    /// </summary>
    private List<HelpTemplateComponent>             HelpTitleList = new List<HelpTemplateComponent>();
    /// <summary>
    /// Content widgets in the order they were built. AddHelpImage relies on each image's position
    /// in this list, captured before its download starts, to bind the texture to the right widget.
    /// </summary>
    private List<UIWidget>                          HelpContent = new List<UIWidget>();
    private const int                               CONTENT_BEGINPOSITION_Y = 220;
    /// <summary>
    /// Layout cursor for the content page. It is static, so every instance of this component shares
    /// it. ShowHelp resets it to 0, and each added item moves it down by that item's height plus
    /// padding.
    /// </summary>
    private static float                            ContentsPositionY = 0;
    /// <summary>
    /// Scroll panel offset and clip range cached in Awake, so that leaving a content page can undo
    /// any scrolling done on it.
    /// </summary>
    private Vector3                                 _contentPanelOriginalPosition = Vector3.zero;
    private Vector4                                 _contentPanelOriginalClipping = Vector4.zero;
    private UIPanel                                 ContentPanel;
    /// <summary>
    /// Stays true except while a content page is being built. ShowLoadingMarkCoroutine keeps the
    /// loading panel up while this is false.
    /// </summary>
    private bool                                    _buildContentsFinished = true;
    #endregion

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(PrevButton, this.gameObject, this.OnClickPrevHelpTitle);

        //ScrollView의 UIPanel은 활성화된 객체만 잡히므로 활성화시킨다음 캐싱하고 비활성화시킨다.
        if (HelpContentRoot != null)
        {
            bool prevActive = HelpContentRoot.activeSelf;
            HelpContentRoot.SetActive(true);
            ContentPanel = HelpContentRoot.GetComponent<UIPanel>();
            HelpContentRoot.SetActive(prevActive);
        }

        if (ContentPanel != null)
        {
            // The panel is cached before any content is built, so this is the panel's unscrolled
            // state.
            this._contentPanelOriginalPosition = ContentPanel.transform.localPosition;
            this._contentPanelOriginalClipping = ContentPanel.clipRange;
        }

        // The templates and PrevButton stay hidden and are only cloned. Instantiate copies their
        // inactive state, so each builder enables its clone explicitly.
        UIHelper.EnableGameObject(HelpTitleTemplate, false);
        UIHelper.EnableGameObject(HelpImageTemplate, false);
        UIHelper.EnableGameObject(HelpLabelTemplate, false);
        UIHelper.EnableGameObject(PrevButton, false);
    }

    void Start()
    {
        // A non-empty title list means it was already built, so no second request is sent.
        if (HelpTitleList.Count() == 0)
        {
            RequestHelpTitleList();
        }
    }

    private void ShowHelp(bool content)
    {
        UIHelper.EnableGameObject(HelpTitleRoot, !content);
        UIHelper.EnableGameObject(HelpContentRoot, content);
        UIHelper.EnableGameObject(DragableRoot, content);

        // Every switch of view restarts content layout at y = 0.
        ContentsPositionY = 0f;
    }

    private void OnClickPrevHelpTitle()
    {
        //윗 버튼은 도움말 본문 상태에서 처음으로 돌아가기 버튼.
        ShowHelp(false);

        PopupAnnounceComponent.ClearSpacedFonts();

        if (ContentPanel != null)
        {
            // Restores the scroll offset and clipping so the next page opened starts at its top.
            this.ContentPanel.transform.localPosition = this._contentPanelOriginalPosition;
            this.ContentPanel.clipRange = this._contentPanelOriginalClipping;
        }
    }

    private void OnClickAnnounce()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eInquiry);
    }

    private void OnClickCallCsCenter()
    {
    }

    private void OnClickShowChildTitles(GameObject senderObject)
    {
        HelpTemplateComponent templateObject = UIHelper.GetComponentBySubGameObject<HelpTemplateComponent>(senderObject);
        if (templateObject == null)
        {
            return;
        }

        // The rotation is chosen from the state before the toggle: an expanded entry gets 180° as
        // it collapses. AddHelpList also starts every entry collapsed at 180°.
        templateObject.ExpendSign.transform.localRotation = Quaternion.Euler(templateObject.Expend ? 180.0f : 0, 0, 0);

        // Shows the child grid when the entry was collapsed and hides it when it was expanded. The
        // flag is flipped afterwards.
        UIHelper.EnableGameObject(templateObject.TitleGrid, !templateObject.Expend);

        templateObject.Expend = !templateObject.Expend;
    }


    private void OnClickShowHelpContent(GameObject senderObject)
    {
        HelpTemplateComponent templateObject = UIHelper.GetComponentBySubGameObject<HelpTemplateComponent>(senderObject);
        if (templateObject == null)
        {
            return;
        }

        // Removes the old page's objects now. BuildContentList clears them again once the new
        // contents arrive.
        UIHelper.ClearChild(DragableRoot);

        // The title's Index is the key sent to the server for the detail request.
        RequestHelpContent(templateObject.Index);
    }

    private IEnumerator LoadTitleImage(string imageURL, int index)
    {
        WWW www = new WWW(imageURL);
        // Waits for the download to finish. The widget is then looked up by the index captured
        // before the wait, so items added later do not shift the binding.
        yield return www;

        HelpContent[index].mainTexture = www.texture;
    }

    private IEnumerator ResizePanelCoroutine(UIPanel targetPanel, float beginSize, float endSize, System.Action onEnd)
    {
        Vector3 scale = targetPanel.transform.localScale;

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(0.05f);
        // Lerps only the y scale, by the time manager's progress ratio, and keeps x and z.
        while (timeManager.CheckProcessNotEnd())
        {
            float ratio = timeManager.GetDeltaTimeRatio();

            float size = Mathf.Lerp(beginSize, endSize, ratio);
            targetPanel.transform.localScale = new Vector3(scale.x, size, scale.z);

            yield return null;
        }

        // Sets endSize exactly after the loop, whatever ratio the last frame reached, before
        // calling onEnd.
        targetPanel.transform.localScale = new Vector3(scale.x, endSize, scale.z);

        if (onEnd != null)
        {
            onEnd();
        }

        yield return null;
    }

    enum eHelpTitleType
    {
        /// <summary>
        /// AddHelpList treats Type 0 as a major title and any other value as minor.
        /// </summary>
        eMajor = 0,
        eMinor
    }
    
    private void AddHelpList(HelpTitle title)
    {
        UIGrid parent = TitleGrid;
        bool titleExisted = false;
        // titleExisted becomes true as soon as any earlier entry shares this group. The break on a
        // negative Index only ends the scan early. So the first title of a group becomes its
        // header, and later ones are drawn as members.
        foreach(HelpTemplateComponent item in HelpTitleList)
        {
            //대그룹 아래의 첫번째 원소일 경우 그룹의 제목이 된다.
            if(item.GroupIndex == title.GroupIndex)
            {
                titleExisted = true;
                if(0 > item.Index)
                {
                    break;
                }
            }
        }

        // Every entry goes into the same flat TitleGrid, whatever its group.
        HelpTemplateComponent newTitle = UIHelper.AddListObject<HelpTemplateComponent>(HelpTitleTemplate, parent);
        newTitle.Expend = false;
        newTitle.GroupIndex = title.GroupIndex;
        newTitle.Index = title.Index;
        newTitle.Major = (title.Type == (int)eHelpTitleType.eMajor) ? true : false;

        // Titles with a negative Index get no click handler, so they open no content page.
        if (0 <= (System.Int32)title.Index)
        {
            UIHelper.RegisterUIButtonHandler(newTitle, this.gameObject, OnClickShowHelpContent);
        }

        UIHelper.EnableGameObject(newTitle.TitleGrid, false);
        UIHelper.EnableGameObject(newTitle.MajorBackground, newTitle.Major);
        UIHelper.EnableGameObject(newTitle.MinorBackground, !newTitle.Major);
        UIHelper.SetUiLabelText(newTitle.Label, title.Title);
        newTitle.ExpendSign.transform.localRotation = Quaternion.Euler(180.0f, 0, 0);

        //대그룹 제목 항목
        if(titleExisted)
        {
            // A group member has its label shifted 50 units right and its expand sign hidden. The
            // group's first entry keeps both.
            newTitle.Label.transform.localPosition = new Vector3(newTitle.Label.transform.localPosition.x + 50.0f, newTitle.Label.transform.localPosition.y, newTitle.Label.transform.localPosition.z);
            UIHelper.EnableGameObject(newTitle.ExpendSign, false);
        }
        
        // Added last, so this entry does not match itself in the group scan above.
        HelpTitleList.Add(newTitle);
    }

    private IEnumerator AddHelpImage(HelpContent info)
    {
        GameObject attachImageObject = Instantiate(HelpImageTemplate.gameObject) as GameObject;
        if (attachImageObject == null)
        {
            yield break;
        }

        attachImageObject.transform.parent = DragableRoot.transform;

        UITexture newImage = attachImageObject.GetComponent<UITexture>();
        if (null == newImage.material)
        {
           // The clone's material, or a new one, is set to the "Unlit/Transparent Colored" shader
           // before the texture arrives.
           newImage.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        }
        else
        {
           newImage.material.shader = Shader.Find("Unlit/Transparent Colored");
        }

        UIHelper.EnableGameObject(newImage, true);
        // Added before the download, so lastIndex below points at this widget.
        HelpContent.Add(newImage);

        //이전 코어틴이 종료되면 로딩된 이미지가 bind 되야하므로 반드시 코어틴 기다림.
        int lastIndex = HelpContent.Count() - 1;
        yield return StartCoroutine(LoadTitleImage(info.Content, lastIndex));

        UIWidget curImage = HelpContent[lastIndex];

        //내용 위치 조정
        Vector3 position = new Vector3(0, ContentsPositionY, HelpContent[lastIndex].transform.localPosition.z);
        HelpContent[lastIndex].transform.localPosition = position;

        //바닥으로 인덱스가 증가해야하므로 아래의 요소의 위치에 더할 위치를 구한다.
        Vector3 scale = new Vector3(curImage.mainTexture.width, curImage.mainTexture.height, HelpContent[lastIndex].transform.localScale.z);
        HelpContent[lastIndex].transform.localScale = scale;
        ContentsPositionY -= scale.y + ContentPaddingPx;
    }

    private void AddHelpLabel(HelpContent info, int extraPadding = 0)
    {
        GameObject labelObject = Instantiate(HelpLabelTemplate.gameObject) as GameObject;
        if (labelObject == null)
        {
            return;
        }

        labelObject.transform.parent = DragableRoot.transform;

        UILabel label = labelObject.GetComponent<UILabel>();
        UIHelper.SetUiLabelText(label, info.Content);
        
        
        var autoScale = labelObject.GetComponent<UITextAutoScale>();
        if( autoScale != null )
        {
            // Gives the auto-scale component the font size on both axes as its base scale, before
            // the label size is set.
            autoScale.originalScale =  info.FontSize * Vector2.one;
        }
        UIHelper.SetUiLabelSize(label, info.FontSize);

        //내용 위치 조정
        Vector3 position = new Vector3(0, ContentsPositionY, label.transform.localPosition.z);
        label.transform.localPosition = position;

        //바닥으로 인데스가 증가해야하므로 아래의 요소의 위치에 더할 위치를 구한다.
        float lineSpacing = info.FontSpacingY * (label.relativeSize.y - 1);
        float contentsHeight = (info.FontSize * label.relativeSize.y) + lineSpacing;
        ContentsPositionY -= contentsHeight + ContentPaddingPx + extraPadding;
        

        UIHelper.EnableGameObject(label, true);    
        // The label is enabled before the font spacing is applied to it.
        PopupAnnounceComponent.SetFontSpacingY( label, info.FontSpacingY );
        
        HelpContent.Add(label);
    }

    private void SetTopPadding()
    {
        if (TopPaddingTemplate == null)
        {
            return;
        }

        GameObject padding = Instantiate(TopPaddingTemplate.gameObject) as GameObject;

        if (padding == null)
        {
           return;
        }

        Vector3 putPosition = TopPaddingTemplate.transform.localPosition;
        padding.transform.parent = DragableRoot.transform;

        padding.transform.localScale = TopPaddingTemplate.transform.localScale;
        // Called right after ShowHelp resets the cursor, so the top padding lands at y = 42.
        // AdjustDragCollider takes 42 as the top edge of the content.
        padding.transform.localPosition = new Vector3(0, ContentsPositionY + 42, putPosition.z);
    }

    private void SetBottomPadding()
    {
        if (BottomPaddingTemplate == null)
        {
            return;
        }

        GameObject padding = Instantiate(BottomPaddingTemplate.gameObject) as GameObject;

        if (padding == null)
        {
            return;
        }

        Vector3 putPosition = BottomPaddingTemplate.transform.localPosition;
        padding.transform.parent = DragableRoot.transform;

        padding.transform.localScale = BottomPaddingTemplate.transform.localScale;
        // Placed 132 below the final cursor. AdjustDragCollider uses the same offset as the bottom
        // edge.
        padding.transform.localPosition = new Vector3(0, ContentsPositionY - 132, putPosition.z);
    }

    private void SetContentPrevButton()
    {
        if (PrevButton == null)
        {
            return;
        }

        GameObject prevButton = Instantiate(PrevButton) as GameObject;

        if (prevButton == null)
        {
            return;
        }

        prevButton.transform.parent = DragableRoot.transform;

        prevButton.transform.localScale = PrevButton.transform.localScale;
        // For example, a final cursor of -500 with paddings 30 and 14 puts the button at -544.
        Vector3 buttonPosition = new Vector3(0, ContentsPositionY - ContentPaddingPx - TitleExtraPaddingPx, PrevButton.transform.localPosition.z);
        prevButton.transform.localPosition = buttonPosition;

        // The clone inherits the template's inactive state from Awake, so it is enabled here.
        UIHelper.EnableGameObject(prevButton, true);
    }

    private void AdjustDragCollider()
    {
        if (DragableRoot == null)
        {
            return;
        }

        BoxCollider collider = DragableRoot.GetComponent<BoxCollider>();
        if (null == collider)
        {
            return;
        }

        // Spans from the top padding (42) to the bottom padding (cursor − 132). For cursor -500:
        // height 674, center y 42 − 337 = -295, and collider height 774 after the extra 100.
        float height = 42.0f - (ContentsPositionY - 132);
        Vector3 prevCenter = collider.center;
        Vector3 prevsize = collider.size;
        collider.center = new Vector3(prevCenter.x, 42.0f - (height / 2.0f), prevCenter.z);
        collider.size = new Vector3(prevsize.x, height + 100, prevsize.z);
    }

    public void RequestHelpTitleList()
    {
        PersistentScene.RequestToServer<Shared.HelpList.Request,
                                        Shared.HelpList.Response>(null,
            response =>
            {
                // A null or empty response returns early and leaves the existing title list
                // untouched.
                if (response.Title == null || response.Title.Length == 0)
                {
                    return;
                }

                //도움말 정보 초기화
                UIHelper.ClearListObjectComponent(TitleGrid);
                // The list is cleared together with the grid so that the group scan in AddHelpList
                // starts fresh.
                HelpTitleList.Clear();
                ShowHelp(false);

                // Titles are added in response order, and that order decides which entry heads
                // each group.
                for (int i = 0; i < response.Title.Length; i++)
                {
                    HelpTitle title = response.Title[i];
                    AddHelpList(title);
                }

                UIHelper.InitDrag(TitleGrid);
            }
        );
    }

    private void RequestHelpContent(int index)
    {
        Shared.HelpDetail.Request req = new Shared.HelpDetail.Request { HelpIndex = index };
        PersistentScene.RequestToServer<Shared.HelpDetail.Request,
                                        Shared.HelpDetail.Response>(req,
            response =>
            {
                // The flag is cleared before either coroutine starts. ShowLoadingMarkCoroutine,
                // started first, therefore sees false and shows the loading panel.
                this._buildContentsFinished = false;
                this.StartCoroutine(this.ShowLoadingMarkCoroutine());
                this.StartCoroutine(this.BuildContentList(response.Contents));
            }
        );
    }

    private IEnumerator BuildContentList(HelpContent[] contents)
    {
        //도움말 내용 초기화
        if (contents.Length <= 0)
        {
            this._buildContentsFinished = true;
            yield break;
        }

        UIHelper.ClearChild(DragableRoot);
        HelpContent.Clear();
        // Switches to the content view and resets the layout cursor to 0 before anything is
        // placed.
        ShowHelp(true);

        SetTopPadding();

        int count = 0;
        foreach (HelpContent data in contents)
        {
            if (data.Type == (int)eHelpContentType.eImage)
            {
                // Each image is awaited before the next item, so items are placed in order down
                // the cursor.
                yield return StartCoroutine(AddHelpImage(data));
            }
            else //텍스트
            {
                // Only the first item gets the title extra padding, and only when it is text. An
                // image in first place uses the normal gap.
                AddHelpLabel(data, (count == 0 ? TitleExtraPaddingPx : 0));
            }

            ++count;
        }

        // These three run after every item, because they all read the final cursor.
        SetContentPrevButton();
        SetBottomPadding();
        // The flag is set only after layout is complete, and the loading panel closes on the next
        // frame check.
        AdjustDragCollider();

        this._buildContentsFinished = true;
    }

    private IEnumerator ShowLoadingMarkCoroutine()
    {
        if (this._buildContentsFinished == true)
        {
            yield break;
        }

        PersistentScene.Static.ShowLoadingPanel();

        // Polls once per frame until BuildContentList sets the flag.
        while (this._buildContentsFinished == false)
        {
            yield return null;

        }

        PersistentScene.Static.HideLoadingPanel();
    }
}
