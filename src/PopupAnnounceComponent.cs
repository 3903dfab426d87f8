/*
 * Fetches a paged list of announcement titles from the server, fills a grid with them, and when a
 * title is clicked, requests its contents and lays them out as a vertical scroll of labels and
 * images under DragableRoot. The static ContentsPositionY works as a layout cursor: ShowAnnounce
 * resets it to 0, and each added element is placed at the cursor, which then moves down by the
 * element's height plus padding. The padding objects, the back button and the drag collider are
 * placed from the final cursor value. A loading panel stays up while _buildContentsFinished is
 * false. Label line spacing is applied later by a static coroutine that creates spaced font
 * copies; ClearSpacedFonts destroys these when the view returns to the title list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class PopupAnnounceComponent : MonoBehaviour
{
    /// <summary>
    /// Vertical gap subtracted from the cursor after every image and label, and again when the back
    /// button is placed below the last element.
    /// </summary>
    public int ContentPaddingPx = 30; // 상수. 그러나 Inspector 에서도 노출시키자!
    /// <summary>
    /// Added below the first content item only when that item is a label, and used again in the
    /// back button's offset.
    /// </summary>
    public int TitleExtraPaddingPx = 14;
    private const int CONTENT_BEGINPOSITION_Y = 220;
    /// <summary>
    /// Static, so every instance shares this cursor. ShowAnnounce sets it to 0 before each build,
    /// so content runs from y 0 toward negative y.
    /// </summary>
    private static float ContentsPositionY = CONTENT_BEGINPOSITION_Y; // 일단은 예제. 컨텐츠 부착 이전 위치

    public GameObject AnnounceTitleRoot;
    public GameObject AnnounceContentRoot;
    public GameObject AnnounceTemplate;
    public GameObject AnnounceImageTemplate;
    public GameObject AnnounceLabelTemplate;
    public GameObject TitlePrevButton;
    public UIWidget TopPaddingTemplate;
    public UIWidget BottomPaddingTemplate;
    public UIGrid TitleGrid;
    public GameObject DragableRoot;

    public GameObject PrevPageButton;
    public GameObject NextPageButton;
    public GameObject DisplayPage;
    public UILabel CurrentPageNumber;
    public UILabel TotalPageNumber;
    public int CurrentPageIndex;
    public int TotalPageCount;
    
    /// <summary>
    /// Keyed by the title count at insertion time (0, 1, 2, …), which is also the index passed to
    /// Setup.
    /// </summary>
    private Dictionary<int, AnnounceTemplateComponent> AnnounceTitle = new Dictionary<int, AnnounceTemplateComponent>();
    /// <summary>
    /// Built widgets in insertion order. An image's texture is assigned through its list index
    /// after the download finishes.
    /// </summary>
    private List<UIWidget> AnnounceContent = new List<UIWidget>();
    private UIPanel ContentPanel;
    private Vector3 _contentPanelOriginalPosition = Vector3.zero;
    private Vector4 _contentPanelOriginalClipping = Vector4.zero;
    /// <summary>
    /// True when no content build is running. ShowLoadingMarkCoroutine polls it every frame to
    /// decide when to hide the loading panel.
    /// </summary>
    private bool _buildContentsFinished = true;

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(TitlePrevButton, gameObject, OnClickPrevAnnounceTitle);
        UIHelper.RegisterUIButtonHandler(PrevPageButton, gameObject, OnClickPrevPage);
        UIHelper.RegisterUIButtonHandler(NextPageButton, gameObject, OnClickNextPage);

        // The root's previous active state is restored, so only the panel reference is gathered
        // here.
        if (null != AnnounceContentRoot)
        {
            bool isActive = AnnounceContentRoot.activeSelf;
            AnnounceContentRoot.SetActive(true);
            ContentPanel = AnnounceContentRoot.GetComponent<UIPanel>();
            AnnounceContentRoot.SetActive(isActive);
        }

        if (null != ContentPanel)
        {
            // Saved so that OnClickPrevAnnounceTitle can put back the position and clip range
            // after the content has been scrolled.
            _contentPanelOriginalPosition = ContentPanel.transform.localPosition;
            _contentPanelOriginalClipping = ContentPanel.clipRange;
        }

        UIHelper.EnableGameObject(AnnounceTemplate, false);
        UIHelper.EnableGameObject(AnnounceImageTemplate, false);
        UIHelper.EnableGameObject(AnnounceLabelTemplate, false);
        UIHelper.EnableGameObject(TitlePrevButton, false);
        UIHelper.EnableGameObject(AnnounceTitleRoot, false);
        UIHelper.EnableGameObject(AnnounceContentRoot, false);

        UIHelper.ClearListObjectComponent(TitleGrid);
        // Both page values stay 0 until the first RequestAnnounceTitle response. Until then,
        // OnClickNextPage does nothing.
        TotalPageCount = CurrentPageIndex = 0;
    }

    /// <summary>
    /// true shows the content view and drag root and hides the title list, and false does the
    /// reverse. Both directions reset the layout cursor.
    /// </summary>
    private void ShowAnnounce(bool content)
    {
        UIHelper.EnableGameObject(AnnounceTitleRoot, !content);
        UIHelper.EnableGameObject(AnnounceContentRoot, content);
        UIHelper.EnableGameObject(DragableRoot, content);
        ContentsPositionY = 0; // 재활용은 안된다.
    }

    /// <summary>
    /// Waits for the download, then writes the texture into the widget at the given list index.
    /// </summary>
    IEnumerator LoadTitleImage(string imageURL, int index)
    {
        WWW www = new WWW(imageURL);
        yield return www;
        AnnounceContent[index].mainTexture = www.texture;
    }

    /// <summary>
    /// Returns to the title list, destroys the spaced font copies made for the content labels, and
    /// undoes any scrolling of the panel.
    /// </summary>
    public void OnClickPrevAnnounceTitle()
    {
        ShowAnnounce(false);
        ClearSpacedFonts();

        if (null != ContentPanel)
        {
            ContentPanel.transform.localPosition = _contentPanelOriginalPosition;
            ContentPanel.clipRange = _contentPanelOriginalClipping;
        }

        ShowAnnounceBottomButtons(true);
    }

    /// <summary>
    /// The new entry's index equals the current count, so the first title on a page gets 0.
    /// </summary>
    void AddAnnounceList(AnnounceTitle title)
    {
        AnnounceTemplateComponent temp = UIHelper.AddListObject<AnnounceTemplateComponent>(AnnounceTemplate, TitleGrid);
        Texture tempTexture = null;
        temp.Setup(title, tempTexture, AnnounceTitle.Count);
        UIHelper.RegisterUIButtonHandler(temp, gameObject, OnClickContent);
        AnnounceTitle.Add(AnnounceTitle.Count, temp);
    }

    /// <summary>
    /// Creates the image, waits for its texture, and only then places it at the cursor, scaled to
    /// the texture's pixel size. For example, a 400×300 texture with the cursor at -50 and padding
    /// 30 sits at y -50 and moves the cursor to -380.
    /// </summary>
    IEnumerator AddAnnounceImage(AnnounceContent info)
    {
        GameObject newImageObject = Instantiate(AnnounceImageTemplate.gameObject) as GameObject;
        if (null == newImageObject) yield break;
        newImageObject.transform.parent = DragableRoot.transform;

        UITexture newImage = newImageObject.GetComponent<UITexture>();
        if (null == newImage.material) newImage.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        else newImage.material.shader = Shader.Find("Unlit/Transparent Colored");
        UIHelper.EnableGameObject(newImage, true);
        AnnounceContent.Add(newImage);
        // The index is captured before the download wait, so the texture lands on this image.
        int lastIndex = AnnounceContent.Count() - 1;
        yield return StartCoroutine(LoadTitleImage(info.Content, lastIndex));

        UITexture curImage = AnnounceContent[lastIndex] as UITexture;
        Vector3 position = new Vector3(0, ContentsPositionY, AnnounceContent[lastIndex].transform.localPosition.z);
        AnnounceContent[lastIndex].transform.localPosition = position;
        Vector3 scale = new Vector3(curImage.mainTexture.width, curImage.mainTexture.height, AnnounceContent[lastIndex].transform.localScale.z);
        AnnounceContent[lastIndex].transform.localScale = scale;
        ContentsPositionY -= (scale.y + ContentPaddingPx);
    }

    /// <summary>
    /// For example, FontSize 24, relativeSize.y 2, FontSpacingY 4 and padding 30: spaceAdjustY =
    /// 4×(2−1) = 4, height = 24×2+4 = 52, and the cursor drops by 82, or by 96 when the first label
    /// adds 14.
    /// </summary>
    void AddAnnounceLabel(AnnounceContent info, int extraPadding = 0)
    {
        GameObject go = Instantiate(AnnounceLabelTemplate.gameObject) as GameObject;
        if (null == go) return;
        go.transform.parent = DragableRoot.transform;
        UILabel label = go.GetComponent<UILabel>();
        UIHelper.SetUiLabelText(label, info.Content);

        // 동적 처리 해 주지 않으면 두 라벨의 크기가 달라지게 된다.
        // 이 과정은 원래 템플릿에 세팅 훅을 추가해야 좋을 듯 해서,
        // label.font 가 바뀔 때 처리할 수 있도록 UITextAutoScale 내에 관련 처리를 추가했다.
        UITextAutoScale auto = go.GetComponent<UITextAutoScale>();
        if (null != auto)
        {
            // info.FontSize 값이 label.relativeSize 에 영향을 미쳐서 그렇다.
            // label.relativeSize 는 폰트의 자간, 줄간을 포함한 폰트 크기를 의미하는 것 같다.
            auto.originalScale = info.FontSize * Vector2.one;
        }
        // Set after originalScale, so relativeSize below is read with the final text and size.
        UIHelper.SetUiLabelSize(label, info.FontSize);

        Vector3 position = new Vector3(0, ContentsPositionY, label.transform.localPosition.z);
        label.transform.localPosition = position;

        float spaceAdjustY = info.FontSpacingY * (label.relativeSize.y - 1);
        float labelHeight = (info.FontSize * label.relativeSize.y + spaceAdjustY);
        ContentsPositionY -= (labelHeight + ContentPaddingPx + extraPadding);

        UIHelper.EnableGameObject(label, true);
        // Spacing is applied asynchronously after layout. The height above already includes it
        // through spaceAdjustY.
        SetFontSpacingY(label, info.FontSpacingY);
        AnnounceContent.Add(label);
    }

    /// <summary>
    /// Called right after the cursor reset, so the top padding lands at y 42. This is the same 42
    /// that AdjustDragCollider uses as the top edge.
    /// </summary>
    private void SetTopPadding()
    {
        if (null == TopPaddingTemplate) return;
        GameObject topPaddingObject = Instantiate(TopPaddingTemplate.gameObject) as GameObject;
        if (null == topPaddingObject) return;

        Vector3 origin = TopPaddingTemplate.transform.localPosition;
        topPaddingObject.transform.parent = DragableRoot.transform;
        topPaddingObject.transform.localScale = TopPaddingTemplate.transform.localScale;
        topPaddingObject.transform.localPosition = new Vector3(0, (ContentsPositionY + 42f/*42=40+2*/), origin.z);
    }
    
    private void SetBottomPadding()
    {
        if (null == BottomPaddingTemplate) return;
        GameObject bottomPaddingObject = Instantiate(BottomPaddingTemplate.gameObject) as GameObject;
        if (null == bottomPaddingObject) return;

        Vector3 origin = BottomPaddingTemplate.transform.localPosition;
        bottomPaddingObject.transform.parent = DragableRoot.transform;
        bottomPaddingObject.transform.localScale = BottomPaddingTemplate.transform.localScale;
        // Sits 132 below the final cursor, which is the bottom edge that AdjustDragCollider uses.
        bottomPaddingObject.transform.localPosition = new Vector3(0, (ContentsPositionY - 132f/*132=150-18*/), origin.z);
    }

    private void SetContentPrevButton()
    {
        if (null == TitlePrevButton) return;
        GameObject prevButton = Instantiate(TitlePrevButton) as GameObject;
        if (null == prevButton) return;
        prevButton.transform.parent = DragableRoot.transform;
        prevButton.transform.localScale = TitlePrevButton.transform.localScale;
        // The cursor already includes padding after the last element, so the button ends up a
        // further padding plus the title extra below it. With the cursor at -500, that is y -544.
        Vector3 position = new Vector3(0, ContentsPositionY - ContentPaddingPx - TitleExtraPaddingPx, TitlePrevButton.transform.localPosition.z);
        prevButton.transform.localPosition = position;
        UIHelper.EnableGameObject(prevButton, true);
    }

    /// <summary>
    /// Fits the collider between the top padding (42) and the bottom padding (cursor−132), with 50
    /// extra on each side. With the cursor at -500, the span is 42−(−632) = 674, so the center is
    /// 42−337 = −295 and the size is 774.
    /// </summary>
    private void AdjustDragCollider()
    {
        if (null == DragableRoot) return;
        BoxCollider collider = DragableRoot.GetComponent<BoxCollider>();
        if (null == collider) return;
        
        float positionyIncreasion = 42f/*TopPadding*/ - (ContentsPositionY - 132f);
        Vector3 origin = collider.center;
        Vector3 originSize = collider.size;
        collider.center = new Vector3(origin.x, 42f - positionyIncreasion / 2f, origin.z);
        collider.size = new Vector3(originSize.x, positionyIncreasion + 100f, originSize.z);
    }

    public delegate void ShowBarButtons(bool show);
    public void ShowAnnounceBottomButtons(bool show)
    {
        UIHelper.EnableGameObject(PrevPageButton, show);
        UIHelper.EnableGameObject(NextPageButton, show);
        UIHelper.EnableGameObject(DisplayPage, show);
    }

    private void OnClickContent(GameObject senderObject)
    {
        AnnounceTemplateComponent comp = senderObject.GetComponent<AnnounceTemplateComponent>();
        if (null == comp) return;
        RequestAnnounceContent(comp.GetIndex());
    }

    /// <summary>
    /// Stops at page 0.
    /// </summary>
    public void OnClickPrevPage()
    {
        int page = CurrentPageIndex - 1;
        if (page < 0) return;
        RequestAnnounceTitle(page);
    }

    /// <summary>
    /// Stops at the last page, TotalPageCount−1.
    /// </summary>
    public void OnClickNextPage()
    {
        int page = CurrentPageIndex + 1;
        if (page >= TotalPageCount) return;
        RequestAnnounceTitle(page);
    }

    public void RequestAnnounceTitle(int index)
    {
        AnnounceList.Request request = new AnnounceList.Request
        {
            PageIndex = index
        };

        PersistentScene.RequestToServer<AnnounceList.Request, AnnounceList.Response>(request, response =>
        {
            // A null or empty title list is ignored entirely, so the grid and the page numbers
            // keep their previous state.
            if (null == response.Title || 0 == response.Title.Length) return;
            ShowAnnounceBottomButtons(true);

            UIHelper.ClearListObjectComponent(TitleGrid);
            UIHelper.InitDrag(TitleGrid);
            AnnounceTitle.Clear();
            ShowAnnounce(false);
            
            foreach (AnnounceTitle title in response.Title)
            {
                AddAnnounceList(title);
            }

            TotalPageCount = response.TotalPageCount;
            CurrentPageIndex = index;
            // Pages are 0-based internally and shown 1-based.
            UIHelper.SetUiLabelText(CurrentPageNumber, (CurrentPageIndex + 1).ToString());
            UIHelper.SetUiLabelText(TotalPageNumber, TotalPageCount.ToString());
        });
    }

    private void RequestAnnounceContent(int index)
    {
        AnnounceDetail.Request request = new AnnounceDetail.Request
        {
            AnnounceIndex = index
        };

        PersistentScene.RequestToServer<AnnounceDetail.Request, AnnounceDetail.Response>(request, response =>
        {
            // The flag must be cleared before the loading coroutine starts. Otherwise that
            // coroutine would exit at once without showing the panel.
            _buildContentsFinished = false;
            StartCoroutine(ShowLoadingMarkCoroutine());
            StartCoroutine(BuildContentList(response.Contents));
        });
    }

    private IEnumerator BuildContentList(AnnounceContent[] contents)
    {
        // With no contents, the view stays on the title list and only the loading flag is
        // released.
        if (contents.Length <= 0)
        {
            _buildContentsFinished = true;
            yield break;
        }

        ShowAnnounceBottomButtons(false);
        ShowAnnounce(true);
        // Removes the previous announcement's children and widget references before building new
        // ones.
        UIHelper.ClearChild(DragableRoot);
        AnnounceContent.Clear();
        SetTopPadding();

        int count = 0;
        foreach (AnnounceContent data in contents)
        {
            if ((int) Shared.DataClass.AnnounceContent.ContentType.Image == data.Type)
            {
                // Each image is awaited before the next item, so the cursor advances in content
                // order.
                yield return StartCoroutine(AddAnnounceImage(data));
            }
            else
            {
                // Only the item at position 0 gets the extra padding, and only when it is a label.
                AddAnnounceLabel(data, ((0 == count) ? TitleExtraPaddingPx : 0));
            }
            count++;
        }

        SetContentPrevButton();
        SetBottomPadding();
        AdjustDragCollider();
        _buildContentsFinished = true;
    }

    /// <summary>
    /// Shows the loading panel and polls the flag each frame until BuildContentList finishes.
    /// </summary>
    private IEnumerator ShowLoadingMarkCoroutine()
    {
        if (_buildContentsFinished) yield break;
        PersistentScene.Static.ShowLoadingPanel();

        while (!_buildContentsFinished)
        {
            yield return null;
        }
        PersistentScene.Static.HideLoadingPanel();
    }

    public static void SetFontSpacingY(UILabel label, int spacingY, System.Action onFinish = null)
    {
        if (null == label) return;
        // The coroutine runs on the label itself, so it is tied to that label's lifetime rather
        // than to this popup.
        label.StartCoroutine(FontSpacingCoroutine(label, spacingY, onFinish));
    }

    /// <summary>
    /// Static and shared by all instances. It holds every font returned by UIHelper.SetFontSpacing
    /// until ClearSpacedFonts runs.
    /// </summary>
    private static readonly List<UIFont> _spacedFontsList = new List<UIFont>();

    public static void ClearSpacedFonts()
    {
        foreach (UIFont font in _spacedFontsList)
        {
            if (null == font) continue;
            Destroy(font.gameObject);
        }
        _spacedFontsList.Clear();
    }

    /// <summary>
    /// A zero spacing does nothing. Otherwise the coroutine waits until the label uses the
    /// localized font matching its LocalizeFontSwitcher type, then applies vertical spacing.
    /// Without a switcher, or with any other type, the target is the label's current font, so the
    /// wait ends at once.
    /// </summary>
    private static IEnumerator FontSpacingCoroutine(UILabel label, int spacingY, System.Action onFinish = null)
    {
        if (null == label) yield break;
        if (0 == spacingY) yield break;

        UIFont targetFont = label.font;
        LocalizeFontSwitcher switcher = label.GetComponent<LocalizeFontSwitcher>();
        if (null != switcher)
        {
            switch (switcher.FontType)
            {
                case UiLabelWrapper.AutoFontType.Main: targetFont = PersistentScene.Static.LocalFont; break;
                case UiLabelWrapper.AutoFontType.Sub: targetFont = PersistentScene.Static.LocalFontSub; break;
            }
        }

        while (label.font != targetFont)
        {
            yield return null;
        }

        // The returned font is recorded so that ClearSpacedFonts can destroy it later.
        UIFont newFont = UIHelper.SetFontSpacing(label, 0/*default*/, spacingY);
        _spacedFontsList.Add(newFont);

        if (null != onFinish)
        {
            onFinish();
        }
    }
}
