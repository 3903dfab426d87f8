/*
 * Runs the login screen. Start wires the buttons, and every connect attempt first checks for a
 * locally saved terms-acceptance file. Once that exists, the code waits for the platform login
 * through NortatorManager, sends a login request to the game server and loads the reply into
 * PersistentScene.Static. A connect click goes OnClickConnectButton, then (if the terms are not
 * yet accepted) the agreement popup, OnClickConfirmButton and SaveAccessTermsFile, then
 * OnClickConnectButton again, NortatorLoginCoroutine, ProcessLogin() and the static ProcessLogin
 * overload. The static FirstLogin and LoginSuccess flags are shared with other code: FirstLogin
 * picks the visible buttons and the platform login call, and the coroutine polls LoginSuccess. The
 * success handler refills the client-side data lists, turns event banner URLs into notices, then
 * routes to the nickname scene, a running battle or the normal post-login flow.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Shared;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// MonoBehaviour for the login scene. The nested containers are [Serializable] so their GameObject
/// references can be assigned in the Unity inspector and reached as grouped fields.
/// </summary>
public class LoginScene : MonoBehaviour {
    /// <summary>
    /// References for the manual login-ID panel. Start hides its Root, and only
    /// OnClickDebugConnectButton reads LoginIdInput.
    /// </summary>
    [Serializable]
    public class LoginGameObjectContainer {
        public GameObject Root;
        public GameObject ConnectButton;
        public UIInput LoginIdInput;
    }

    /// <summary>
    /// References for the terms popup. Start hides its Root and registers all three buttons;
    /// OnClickDenialButton hides it again.
    /// </summary>
    [Serializable]
    public class AccessTermsObjectContainer {
        public GameObject Root;
        public GameObject ViewTermsButton;
        public GameObject DenialButton;
        public GameObject ConfirmButton;
    }

    /// <summary>
    /// References for the main login panel. Start keeps it visible and toggles StartButton,
    /// ContinueButton and TouchAnyArea by FirstLogin.
    /// </summary>
    [Serializable]
    public class LoginObjectContainer {
        public GameObject Root;
        public GameObject InquiryButton;  // 問い合わせボタン
        public GameObject CashClearButton;  // キャッシュクリアボタン
        public GameObject TouchAnyArea;      // 何処かクリックしてください
        public GameObject StartButton;      // はじめからボタン
        public GameObject ContinueButton;   // 引き継ぎボタン
    }

    /// <summary>
    /// References for the agreement popup. CloseButton is shown only while both Check1 and Check2
    /// are active, so both boxes must be ticked before agreeing.
    /// </summary>
    [Serializable]
    public class AgreementObjectContainer {
        public GameObject Root;
        public GameObject CheckButton1;     // チェックボタン1
        public GameObject CheckButton2;     // チェックボタン2
        public GameObject CloseButton;      // 閉じるボタン
        public GameObject Check1;           // チェックマーク1
        public GameObject Check2;           // チェックマーク2
    }

    public LoginGameObjectContainer DevLoginGameObjects;
    public GameObject BackgroundImage;

    public AccessTermsObjectContainer AccessaTermsPopup;

    public LoginObjectContainer Login;
    public AgreementObjectContainer Agreement;

    /// <summary>
    /// Shared with other code through its static scope. NortatorLoginCoroutine waits on it, and
    /// nothing in this class sets it to true.
    /// </summary>
    public static bool LoginSuccess = false;

    private static Action cacheClearEventHandler;

    /// <summary>
    /// 初回ログインフラグ　trueの時はログイン成功で「はじめから」ボタンが押される
    /// </summary>
    public static bool FirstLogin = false;

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start() {
        // On mobile and non-mobile alike, execution continues to the same setup below.
        if (PersistentScene.IsMobile())
        {
        }

        // The manual login panel is always hidden here, whatever the platform.
        UIHelper.EnableGameObject(DevLoginGameObjects.Root, false);

        // 利用規約関係
        UIHelper.EnableGameObject(AccessaTermsPopup.Root, false);
        // Each handler is registered with this component's gameObject as the target, so clicks
        // reach the methods of this instance.
        UIHelper.RegisterUIButtonHandler(AccessaTermsPopup.ViewTermsButton, gameObject, OnClickViewAccessTermsButton);
        UIHelper.RegisterUIButtonHandler(AccessaTermsPopup.DenialButton, gameObject, OnClickDenialButton);
        UIHelper.RegisterUIButtonHandler(AccessaTermsPopup.ConfirmButton, gameObject, OnClickConfirmButton);

        // ログインボタン関連
        UIHelper.RegisterUIButtonHandler(Login.CashClearButton, gameObject, OnClickCacheClear);
        // The main login panel is shown while the terms and agreement popups start hidden, so the
        // first thing a user sees is the tap or start screen.
        UIHelper.EnableGameObject(Login.Root, true);
        UIHelper.RegisterUIButtonHandler(Login.InquiryButton, gameObject, OnClickInquiry);
        UIHelper.RegisterUIButtonHandler(Login.StartButton, gameObject, OnClickConnectButton);
        UIHelper.RegisterUIButtonHandler(Login.ContinueButton, gameObject, OnClickContinue);
        // TouchAnyArea and StartButton share OnClickConnectButton, so both reach the same terms
        // check and login path.
        UIHelper.RegisterUIButtonHandler(Login.TouchAnyArea, gameObject, OnClickConnectButton);
        // 初回起動かどうかでボタンを変更する
        UIHelper.EnableGameObject(Login.TouchAnyArea, !FirstLogin);
        // With FirstLogin true, StartButton and ContinueButton are shown and TouchAnyArea is
        // hidden; with it false, only TouchAnyArea is shown.
        UIHelper.EnableGameObject(Login.StartButton, FirstLogin);
        UIHelper.EnableGameObject(Login.ContinueButton, FirstLogin);

        // 同意ポップアップ関連
        UIHelper.EnableGameObject(Agreement.Root, false);
        UIHelper.RegisterUIButtonHandler(Agreement.CheckButton1, gameObject, OnClickCheck1);
        UIHelper.RegisterUIButtonHandler(Agreement.CheckButton2, gameObject, OnClickCheck2);
        UIHelper.RegisterUIButtonHandler(Agreement.CloseButton, gameObject, OnClickCloseAgreement);

        // Starts the endless blink of TouchAnyArea. It runs even when FirstLogin has hidden that
        // object, and stops when this component's object is destroyed or deactivated.
        StartCoroutine(FlushDesc());
    }
    /// <summary>
    ///問い合わせリンク
    /// </summary>
    public void OnClickInquiry() {
        Application.OpenURL("https://support.example/inquiry");        
    }

    /// <summary>
    /// キャッシュクリア
    /// </summary>
    public void OnClickCacheClear() {
        // Wraps ShowCheckPopup in CacheClearDelegate, whose signature matches it. The call below
        // passes only the message and OK action, so cancelAction and isNegative take their
        // defaults of null and false.
        CacheClearDelegate del = new CacheClearDelegate(PersistentScene.Static.ShowCheckPopup);
        string cacheClear = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WARNING_CACHECLEAR_LOGOUT);
        // Everything in this delegate runs only after the user confirms the popup; cancelling
        // changes nothing.
        del(cacheClear, delegate {
            // プレイスの場合はログアウトしないといけない
            string assetXmlFilepath = UpdateScene.GetAssetDownloadPath() + "asset.xml";
            // Built from the same download folder and file name as GetAccessTermsFilePath, so
            // deleting it clears the stored terms acceptance.
            string accessTermsFilepath = UpdateScene.GetAssetDownloadPath() + "AccessTerms.xml";

            // チェックされていた場合は利用規約の同意ファイルも消す
            if (PopupMessageComponent.IsChecked)
            {
                // Only when PopupMessageComponent.IsChecked is set does the clear also drop the
                // terms acceptance and call Logout(true). On the next connect, the user must agree
                // again.
                if (System.IO.File.Exists(accessTermsFilepath))
                {
                    File.Delete(accessTermsFilepath);
                }

                // プレイスキャッシュを消す前にログアウトを送る
                PersistentScene.Static.NortatorManager.Logout(true);
            }

            // asset.xml is deleted whenever it exists, regardless of IsChecked.
            if (File.Exists(assetXmlFilepath)) {
                // ファイル削除必要(asset.xmlが存在するとNortatorManagerの初期化が実行されない)
                File.Delete(assetXmlFilepath);
            }

            // Deletes the downloaded voice files as part of the same cache clear, before the scene
            // change.
            UpdateScene.DeleteVoiceFiles();

			// 条件なしで移動する
			PersistentScene.Static.SceneMoveManager.MoveScene(
				SceneType.Title, false, null, true, true);
        });
    }

    /// <summary>
    /// Signature matching PersistentScene.Static.ShowCheckPopup. The optional parameters let
    /// callers pass just a message and an OK action.
    /// </summary>
    public delegate void CacheClearDelegate(string message, System.Action okAction, Action cancelAction = null, bool isNegative = false);

    /// <summary>
    /// continue処理
    /// </summary>
    public void OnClickContinue()
    {
        // ログイン処理を別に行うボタンが増えるだけ
        PersistentScene.Static.NortatorManager.ContinueLogin();

        //Logを更新するので再度Titleに飛ばす
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.Title, false, null, true, true);
    }

    /// <summary>
    /// チェック1ボタンクリック
    /// </summary>
    public void OnClickCheck1() {
        // Toggles the first checkmark, then recomputes CloseButton from both marks. For example,
        // with Check2 already on, turning Check1 on shows CloseButton, and turning either off
        // hides it again.
        UIHelper.EnableGameObject(Agreement.Check1, !Agreement.Check1.activeSelf);
        // Reads activeSelf after the toggle above, so the result reflects the new state of Check1.
        UIHelper.EnableGameObject(Agreement.CloseButton, (Agreement.Check1.activeSelf && Agreement.Check2.activeSelf));
    }

    /// <summary>
    /// チェック2ボタンクリック
    /// </summary>
    public void OnClickCheck2()
    {
        // Same as OnClickCheck1 but for the second mark; CloseButton needs both marks active.
        UIHelper.EnableGameObject(Agreement.Check2, !Agreement.Check2.activeSelf);
        UIHelper.EnableGameObject(Agreement.CloseButton, (Agreement.Check1.activeSelf && Agreement.Check2.activeSelf));
    }

    /// <summary>
    /// 「同意する」ボタンクリック
    /// </summary>
    public void OnClickCloseAgreement() {
        // Shows a notice first, and OnClickConfirmButton runs only from the popup's callback, so
        // the acceptance file is written after that popup is dismissed.
        PersistentScene.Static.ShowGeneralPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.NEWCOMER_ACCOUNT_ALERT),delegate {
            OnClickConfirmButton();
        });
    }

    /// <summary>
    /// 利用規約を表示
    /// </summary>
    private void OnClickViewAccessTermsButton() {
        // Opens the help-type announce panel to show the terms. Nothing is saved here, so viewing
        // alone does not count as acceptance.
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eHelp, /*isEndAhnSession*/true);
    }

    /// <summary>
    /// 「認めない」ボタンが押された
    /// </summary>
    private void OnClickDenialButton() {
        // Hides the terms popup and shows a warning. No file is written, so the next connect
        // attempt asks again.
        UIHelper.EnableGameObject(AccessaTermsPopup.Root, false);
        PersistentScene.Static.ShowGeneralPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.NEWCOMER_AGREEMENT_WARN));
    }

    /// <summary>
    /// 「承諾」ボタンが押された
    /// </summary>
    private void OnClickConfirmButton() {
        // Must come before OnClickConnectButton: that method checks IsAccessTerms, and without the
        // file it would reopen the agreement popup instead of logging in.
        SaveAccessTermsFile();
        OnClickConnectButton();
    }

    /// <summary>
    /// 利用規約ファイルパス
    /// </summary>
    /// <returns></returns>
    private static string GetAccessTermsFilePath() {
        // The acceptance file lives in the asset download folder, the same folder
        // OnClickCacheClear clears.
        return UpdateScene.GetAssetDownloadPath() +
                "AccessTerms.xml";
    }

    /// <summary>
    /// 利用規約を同意しているかチェック
    /// </summary>
    /// <returns></returns>
    public static bool IsAccessTerms() {
        // Returns true only when the file exists, has a root <Check> element and its AccessTerms
        // attribute parses to exactly 1. A missing file, a missing element or attribute, a
        // non-numeric value or any other number gives false.
        string path = GetAccessTermsFilePath();
        if (!File.Exists(path)) {
            return false;
        }

        int num = 0;

        XmlDocument xmlDoc = new XmlDocument();
        // With XmlResolver set to null, the parser does not fetch external resources referenced by
        // the document.
        xmlDoc.XmlResolver = null;
        string text = File.ReadAllText(path);
        xmlDoc.LoadXml(text);

        // ファイルが正しいかのチェック
        XmlNode node = xmlDoc.SelectSingleNode("/Check");
        if (node == null) { return false; }
        // When the attribute is absent, num stays 0; when it is present but not numeric, TryParse
        // also leaves 0. Both cases fall through to false.
        XmlAttribute attrib = node.Attributes["AccessTerms"];
        if (attrib != null)
            int.TryParse(attrib.Value, out num);

        return num == 1;
    }

    /// <summary>
    /// 利用規約ファイルを保存する
    /// </summary>
    void SaveAccessTermsFile()
    {
        // An existing file is left as it is and not rewritten. Otherwise a new file is created.
        string path = GetAccessTermsFilePath();
        if (File.Exists(path))
        {
            return;
        }

        // File.OpenWrite creates the file. It is only reached when no file exists, so no old
        // content has to be truncated.
        using (FileStream fileStream = File.OpenWrite(path))
        {
            // Uses UTF-8 without a byte-order mark. The output is an XML declaration followed by
            // <Check AccessTerms="1" />, which is exactly the shape IsAccessTerms reads.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(fileStream, new System.Text.UTF8Encoding(false)))
            {
                xmlWriter.Formatting = Formatting.Indented;

                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("Check");


                    // The value "1" is what IsAccessTerms compares against; any other value
                    // written here would read back as not accepted.
                    xmlWriter.WriteAttributeString("AccessTerms", "1");

                xmlWriter.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Sends a login with the typed ID and an empty password. The publisher is chosen from the
    /// server URL: each host fragment maps to one publisher, and for localhost the value comes from
    /// PrefixConfigEditorOnly. If the input is empty or nothing matches, no request is sent.
    /// </summary>
    private void OnClickDebugConnectButton() {
        UIInput debugLoginIdInput = DevLoginGameObjects.LoginIdInput;
        // The Unity object bool check also covers an unassigned or destroyed UIInput.
        if (debugLoginIdInput && !string.IsNullOrEmpty(debugLoginIdInput.text)) {
            if (PersistentScene.CurrentServerRequestUrl.Contains(".torvatra."))
            {
                ProcessLogin(debugLoginIdInput.text, string.Empty, Shared.Login.Publisher.Torvatra, null);
            }
            else if ((PersistentScene.CurrentServerRequestUrl.Contains(".jpn.")))
            {
                ProcessLogin(debugLoginIdInput.text, string.Empty, Shared.Login.Publisher.Nortator, null);
            }
            else if ((PersistentScene.CurrentServerRequestUrl.Contains("localhost")))
            {
                if ((PersistentScene.Static.PrefixConfigEditorOnly.Equals("torvatra")))
                {
                    ProcessLogin(debugLoginIdInput.text, string.Empty, Shared.Login.Publisher.Torvatra, null);
                }
                else if ((PersistentScene.Static.PrefixConfigEditorOnly.Equals("jpn")))
                {
                    ProcessLogin(debugLoginIdInput.text, string.Empty, Shared.Login.Publisher.Nortator, null);
                }
            }
        }
    }

    /// <summary>
    /// 接続ボタン押下
    /// </summary>
    private void OnClickConnectButton()
    {
        // 利用規約の同意済みかどうかをここでチェック
        if (! IsAccessTerms() )
        {
            // Shows the agreement popup with CloseButton hidden. The button only reappears once
            // OnClickCheck1 and OnClickCheck2 have turned on both marks.
            UIHelper.EnableGameObject(Agreement.Root, true);
            UIHelper.EnableGameObject(Agreement.CloseButton, false);
            return;
        }

        // Reached only when acceptance is already stored; the platform login and server request
        // run in the coroutine.
        StartCoroutine(NortatorLoginCoroutine());
    }

    /// <summary>
    /// Shows the loading panel, starts the platform login if LoginSuccess is still false, then
    /// polls every 0.5 seconds until it becomes true. After that it sends the game login and hides
    /// the panel. If LoginSuccess is already true, no platform login call is made.
    /// </summary>
    private IEnumerator NortatorLoginCoroutine()
    {
        PersistentScene.Static.ShowLoadingPanel();

        if (!LoginSuccess)
        {
            // ログインしていない場合はログインをかける
            if (FirstLogin)
            {
                // 初めてのログインはFirstLogin　今後の移行はContinueを使用する
                PersistentScene.Static.NortatorManager.FirstLogin();
            } else
            {
                // Without FirstLogin, the existing platform account is resumed with ContinueLogin
                // instead of FirstLogin.
                PersistentScene.Static.NortatorManager.ContinueLogin();
            }

            // ログインオブジェクトの返却をフック
            while (!LoginSuccess) {
                // There is no timeout, so the loading panel stays up until LoginSuccess turns
                // true.
                yield return new WaitForSeconds(0.5f);
            }
        }

        ProcessLogin();

        // Hidden right after ProcessLogin sends the request, not when the server replies; the
        // reply is handled in the callbacks.
        PersistentScene.Static.HideLoadingPanel();
    }

    /// <summary>
    /// Moves to the account registration scene. Nothing in this class registers it as a button
    /// handler.
    /// </summary>
    void OnClickRegisterButton() {
        PersistentScene.Static.SceneMoveManager.MoveScene(
            SceneType.LandscapeRegisterAccount, true, null, true, true);
    }

    private void OnGUI() {
    }

    /// <summary>
    /// corroutine
    /// </summary>
    /// <returns></returns>
    private IEnumerator FlushDesc() {
        // Each cycle has three phases: a fade-in over 0.4 where alpha follows GetDeltaTimeRatio, a
        // hold of 1 that leaves alpha unchanged, and a fade-out over 0.6 where alpha is 1 minus
        // the ratio. One cycle totals 2 (0.4 + 1 + 0.6) time units.
        while (true) {
            // A new timer is created for each phase, so each phase measures its ratio from its own
            // start.
            ClientNormalTimeManager tm = new ClientNormalTimeManager(0.4f);
            while (tm.CheckProcessNotEnd()) {
                float alpha = tm.GetDeltaTimeRatio();
                UIHelper.SetUiWidgetAlpha(Login.TouchAnyArea, alpha);
                // Yielding null waits one frame, so alpha is updated once per frame.
                yield return null;
            }

            tm = new ClientNormalTimeManager(1f);
            while (tm.CheckProcessNotEnd()) {
                yield return null;
            }

            tm = new ClientNormalTimeManager(0.6f);
            while (tm.CheckProcessNotEnd()) {
                float alpha = 1f - tm.GetDeltaTimeRatio();
                UIHelper.SetUiWidgetAlpha(Login.TouchAnyArea, alpha);
                yield return null;
            }
        }
    }

    /// <summary>
    /// ログインの送信処理
    /// </summary>
    public void ProcessLogin() {
        // Uses the platform login's MemberNo as the game login ID, with an empty password, the
        // platform's publisher value and no error callback. A failure therefore only shows the
        // error popup.
        var masterMemberId = PersistentScene.Static.NortatorManager.GetLoginInfo ().MemberNo;
        ProcessLogin (masterMemberId.ToString (), string.Empty, Shared.Login.Publisher.Nortator, null);
    }

    public delegate void OnProcessLoginError(Shared.Login.Response response);
    /// <summary>
    /// Static so other code can call it without this scene. An empty or null loginId shows a
    /// localized error and sends nothing. Otherwise it builds the request, sends it over SSL and,
    /// on success, replaces the client-side state with the reply.
    /// </summary>
    public static void ProcessLogin(string loginId, string password, Shared.Login.Publisher publiser, OnProcessLoginError errorFunc) {
        if (string.IsNullOrEmpty(loginId)) {
            DebugWrapper.Log("LoginId is Empty");
            string emessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.LOGIN_INVALID_ID);
            PersistentScene.Static.ShowErrorPopup(emessage);

            return;
        }

        string storeName = PersistentScene.Static.Config.configData.Store.ToString();
        Shared.Login.Request request = new Shared.Login.Request {
            LoginId = loginId,
            Password = password,
            Publisher = publiser,
            StoreName = storeName,
            // この文字列は公開したポリシー的に問題ないと連絡があったので送信なら
            // Analyticsでも使われているので正式名称は固有ID
            DeviceId = SystemInfo.deviceUniqueIdentifier,
        };

        // Send device token
        // 送るToken情報があるなら送信する
        if (!string.IsNullOrEmpty(PersistentScene.Static.DeviceToken)) {
            // Token and type are attached only when a token is known; otherwise both fields keep
            // their defaults.
            request.DeviceToken = PersistentScene.Static.DeviceToken;
            request.DeviceType = PersistentScene.Static.DeviceType;
        }

        if (PersistentScene.IsMobile())
        {
            // Only a Nortator login on a mobile device sends the guest flag. Torvatra and
            // non-mobile requests leave IsGuest unset.
            switch (publiser)
            {
                case Shared.Login.Publisher.Torvatra:
                    break;

                case Shared.Login.Publisher.Nortator:
                    {
                        bool isGuest = PersistentScene.Static.NortatorManager.IsGuest();
                        request.IsGuest = isGuest;
                    }
                    break;
            }
        }

        // The stored login ID is cleared before sending; SetAccountInfo in the success handler
        // supplies the new account data.
        PersistentScene.Static.AccountInfo.LoginId = string.Empty;
        // GAME_REQUEST is tracked before sending. GAME_REPLY is tracked on both success and
        // failure, and GAME_START only at the end of success.
        PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.GAME_REQUEST);

        PersistentScene.RequestToServer<Shared.Login.Request, Shared.Login.Response>(
        request:        request,
        onResponseSuccess:  delegate(Shared.Login.Response response) {

            PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.GAME_REPLY);

            DebugWrapper.Log("LoginId Response Success");

            // Account info is stored first; the nickname check near the end reads
            // AccountInfo.AccountFlag from it.
            PersistentScene.Static.SetAccountInfo(response.AccountInfo);

            PersistentScene.WebSocketServerPort = response.WebSocketPort;

            PersistentScene.SessionId = response.SessionId;

            // Set swap number list
            if (response.SwapNumberDatas != null)
            {
                // Null entries are skipped. The list is added to without being cleared first here.
                foreach (SwapNumberData swapNumberData in response.SwapNumberDatas)
                {
                    if(swapNumberData == null)
                    {
                        continue;
                    }

                    PersistentScene.Static.SwapNumberManager.AddData(swapNumberData);
                }
            }

            // Set Card Collection list
            if (response.CardCollections != null)
            {
                // When CardCollections is null, the existing bitmap is left untouched.
                PersistentScene.Static.CardCollectionBitmap.Reset(response.CardCollections);
            }

            // Set Card List
            PersistentScene.Static.UserCardInfoList.ClearInfoList();
            // CardInfos, CardDeckInfos, FriendInfos and ItemInfos are iterated without a null
            // check, so the response must always carry them. The mission, egg and event buff lists
            // are guarded.
            foreach (var card in response.CardInfos)
            {
                PersistentScene.Static.UserCardInfoList.AddInfo(card);
            }

            // Set Deck List
            PersistentScene.Static.UserCardDeckManager.Clear();
            // Deck number i in the manager is the position of the entry in CardDeckInfos; for
            // example, element 2 fills deck slot 2's active and passive indices.
            for (int i = 0; i < response.CardDeckInfos.Length; ++i)
            {
                CardDeckInfo cardDeckInfo = response.CardDeckInfos[i];
                PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(i, cardDeckInfo.ActiveIndices);
                PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(i, cardDeckInfo.PassiveIndices);
            }
            // Must run after the decks are filled so it caches cards from the new current deck.
            PersistentScene.Static.UpdateCachingCardFromCurrentDeck();

            // Set Friend List
            PersistentScene.Static.FriendInfoList.ClearInfoList();
            foreach (var friend in response.FriendInfos)
            {
                PersistentScene.Static.FriendInfoList.AddInfo(friend);
            }

            //Update MainMenu Friend Request Badge
            PersistentScene.Static.MainMenuAlertContext.FriendRequestCount = response.FriendReqCount;
            
            // Set Item List
            PersistentScene.Static.UserItemInfoList.ClearInfoList();

            foreach (var data in response.ItemInfos)
            {
                PersistentScene.Static.UserItemInfoList.AddInfo(data);
            }
            
            // Set Mission List
            PersistentScene.Static.UserMissionInfoList.ClearInfoList();
            if (response.MissionInfos != null) {
                foreach (var data in response.MissionInfos) {
                    PersistentScene.Static.UserMissionInfoList.AddInfo(data);
                }
            }

            // Set Egg List
            PersistentScene.Static.UserEggDataList.ClearInfoList();
            if (response.EggDatas != null) {
                foreach (var data in response.EggDatas) {
                    PersistentScene.Static.UserEggDataList.AddInfo(data);
                }
            }

            // Set EventBuff List
            PersistentScene.Static.EventBuffInfoList.ClearInfoList();
            if (response.EventBuffInfos != null) {
                foreach (var data in response.EventBuffInfos) {
                    PersistentScene.Static.EventBuffInfoList.AddInfo(data);
                }
            }

            // Set EventImageBanner
            PersistentScene.Static.EventImageBannerInfo = response.EventImageBannerInfo;

            
            // EventImageBannerをここで設定する。
            if(PersistentScene.Static.EventImageBannerInfo != null){
                // Builds one GameNotice per non-empty banner URL. Each notice's Id is its array
                // position plus 1, so with an empty entry at index 2 the notices get Ids 1, 2, 4
                // and so on, and the Ids still line up with the fixed slot order.
                EventImageBannerData data = PersistentScene.Static.EventImageBannerInfo;
                GameNoticeContainer gameNoticeContainer = PersistentScene.Static.GameNoticeContainer;
                string[] keyStrings = {
                    data.PremiumBanner,             // Index 0     BannerUrlType.Print
                    data.AuctionBanner,             // Index 1     BannerUrlType.LimitPrint
                    data.SummonBanner,              // Index 2     BannerUrlType.Battle
                    data.WorldbossBanner,           // Index 3     BannerUrlType.WorldBattle
                    data.DailyCheckBanner,          // Index 4     BannerUrlType.Custom
                    data.Custom1Banner,             // Index 5     BannerUrlType.Custom
                    data.Custom2Banner,             // Index 6     BannerUrlType.Custom
                    data.Custom3Banner,             // Index 7     BannerUrlType.Custom
                    data.Custom4Banner,             // Index 8     BannerUrlType.Custom
                    data.Custom5Banner,             // Index 9     BannerUrlType.Custom
                    data.Custom6Banner,             // Index 10    BannerUrlType.Custom
                    data.Custom7Banner,             // Index 11    BannerUrlType.Custom
                    data.Custom8Banner,             // Index 12    BannerUrlType.Custom
                    data.Custom9Banner,             // Index 13    BannerUrlType.Custom
                    data.Custom10Banner,            // Index 14    BannerUrlType.Custom
                };
                // Each URL gets a banner type, either from its slot or from a scene scheme that is
                // then rewritten to http, and is added to gameNoticeContainer.
                for (int index = 0; index < keyStrings.Length; index++)
                {
                    string url = keyStrings[index];
                    if(string.IsNullOrEmpty(url)){
                        continue;
                    }
                    int sepIndex;
                    // URL文字列をscheme部分とRoute部分に分解
                    sepIndex = url.IndexOf("://");
                    url  = url.ToLower();
                    GameNotice gameNotice = new GameNotice{ Id = index + 1};
                    if(url.IndexOf("scene") == -1){
                        // Not found "scene"
                        switch (index)
                        {
                            case 0: gameNotice.BannerType = BannerUrlType.Print; break;
                            case 1: gameNotice.BannerType = BannerUrlType.LimitPrint; break;
                            case 2: gameNotice.BannerType = BannerUrlType.Battle; break;
                            case 3: gameNotice.BannerType = BannerUrlType.WorldBattle; break;
                            // Slots 4 to 14 all become Custom when their URL contains no "scene".
                            default:gameNotice.BannerType = BannerUrlType.Custom; break;
                        }
                    } else {
                        // Found "scene"
                        char[] chSB = new char[sepIndex];
                        url.CopyTo(0,chSB,0,sepIndex);
                        string urlscheme = new string(chSB);
                        urlscheme = urlscheme.ToLower();
                        string[] sSceneName = {"premiumscene",  "limitscene",   "battlescene",      "bossscene",        "couponscene",      "communityscene",   "announcescene",    "helpscene",    "accountscene",     "recommenderscene"};
                        // sSceneName has ten entries but bType has nine, so the loop stops at the
                        // end of bType and a "recommenderscene" scheme matches no type.
                        BannerUrlType[] bType = { BannerUrlType.Print, BannerUrlType.LimitPrint, BannerUrlType.Battle, BannerUrlType.WorldBattle, BannerUrlType.Coupon, BannerUrlType.Community, BannerUrlType.Announce, BannerUrlType.Help, BannerUrlType.Account };
                        for(int loop = 0; loop < sSceneName.Length && loop < bType.Length; loop++){
                            if(String.Compare(urlscheme,sSceneName[loop]) == 0){
                                gameNotice.BannerType = bType[loop];
                                url = url.Remove(0,sepIndex);
                                url = url.Insert(0,"http");
                                break;
                            }
                        }
                    }
                    // The stored URL is always the lowercased form, whether or not it was
                    // rewritten.
                    gameNotice.BannerUrl = url;
                    gameNoticeContainer.AddGameNotice(gameNotice);
                }
            }

            // Tutorial DataClass.
            if (PersistentScene.Static.TutorialClearDatas != null) {
                PersistentScene.Static.TutorialClearDatas.Clear();
            }
            if (response.TutorialClearDataArray != null) {
                for (int i = 0; i < response.TutorialClearDataArray.Length; ++i) {
                    TutorialClearData data = response.TutorialClearDataArray[i];
                    // Each entry is keyed by SeqGroupIndex, with its TutorialResult as the value.
                    PersistentScene.Static.TutorialClearDatas.Add(data.SeqGroupIndex, data.TutorialResult);
                }
            }

            // Event Data.
            PersistentScene.Static.EventMonsterDataList.Clear();
            if (response.EventMonsterDatas != null) {
                PersistentScene.Static.EventMonsterDataList.AddRange(response.EventMonsterDatas);
            }

            // Replaced with a new object built from this response rather than merged into the old
            // one.
            PersistentScene.Static.BoosterTotalInfo = new BoosterTotalInfo(response.BoosterInfos);

            // Save Login id, password

            PersistentScene.Static.Option.SetValue("LoginId", loginId);
            // Stores the credentials used for this request in the options; logins through
            // ProcessLogin() store an empty password.
            PersistentScene.Static.Option.SetValue("Password", password);

            // Send Device Token To Server
            PersistentScene.RegisterForRemoteNotification();

            // データが取れたので、セットしておく
            OptionScene.OptionData = response.OptionData;
            // オプションデータから、クライアントオプションデータに必要な情報を移す
            OptionScene.AdjustOptionValue(response.OptionData);

            if (OptionScene.ClientOptionData == null)
            {
                // Falls back to the default options when none exist, so the Load call below always
                // has an object.
                OptionScene.ClientOptionData = OptionScene.ClientOptionDataClass.DefaultOptionData();
            }
            // クライアント側に保存
            OptionScene.ClientOptionData.Load();

            PersistentScene.Static.ShopFlag = (Shared.Login.ShopFlag)response.ShopFlag;

            TapjoyManager.SetAppDataVersion(PersistentScene.Static.Config.configData.Version);
            TapjoyManager.SetUserLevel(response.AccountInfo.Level);
            TapjoyManager.SetUserFriendCount(response.FriendInfos.Count());
            TapjoyManager.SetUserCohortVariable(1, PersistentScene.Static.Config.configData.Live ? "Live" : "QA");
            // Depends on the deck list filled above; it supplies the best rarity per role for
            // cohort variables 2 to 4, and Live is reported as "Live" or otherwise "QA".
            var bestRarityPerRole = PersistentScene.Static.UserCardDeckManager.GetBestRarityEachRole();
            TapjoyManager.SetUserCohortVariable(2, bestRarityPerRole[CardRoleType.Dealer].ToString());
            TapjoyManager.SetUserCohortVariable(3, bestRarityPerRole[CardRoleType.Healer].ToString());
            TapjoyManager.SetUserCohortVariable(4, bestRarityPerRole[CardRoleType.Tanker].ToString());
            TapjoyManager.SetUserCohortVariable(5, PersistentScene.Static.Config.configData.Store.ToString());

            // ログイン終わり
            PersistentScene.Static.NoticeIngames.Clear();
            // Cleared on every login; only non-empty notice IDs are kept.
            if( response.NoticeIngameList != null ){

				foreach( string noticeId in response.NoticeIngameList ){
					if(!string.IsNullOrEmpty( noticeId ) ){
                        PersistentScene.Static.NoticeIngames.Add(noticeId);
                    }
                }
            }

            PersistentScene.Static.BoostCardManager.Clear();
			// The manager is cleared first so only this response's episode, season and point cards
			// remain.
			PersistentScene.Static.BoostCardManager.SetBoostCardData(response.EpisodeCard);
			PersistentScene.Static.BoostCardManager.SetBoostCardData(response.SeasonCard);
			PersistentScene.Static.BoostCardManager.SetPointCardData(response.PointPlusCard, response.PointCard);

			PersistentScene.Static.AvatarSkins.Clear();
			if(response.AvatarSkins != null)
			{
				foreach(int avatarSkinId in response.AvatarSkins)
				{
					PersistentScene.Static.AvatarSkins.Add(avatarSkinId);
				}
			}

            PersistentScene.Static.TokenItemNumber = response.TokenItemNumber;

            // イベント関係のID取得
            PersistentScene.Static.SeasonId = response.SeasonId;
            PersistentScene.Static.MissionEventId = response.MissionEventId;

			// ここでニックネームがなかったらニックネームを押さないとだめ
			Bitmap accountFlag = new Bitmap(PersistentScene.Static.AccountInfo.AccountFlag);
			// The SetName bit of the account flags decides routing. Without it the user goes to
			// the nickname scene before anything else, even if a battle exists, and any
			// CBTNickname from the server is passed to NickNameScene first.
			if (!accountFlag.IsSet((int)AccountFlag.SetName))
			{
				if (!string.IsNullOrEmpty(response.CBTNickname))
				{
					NickNameScene.CBTNickname = response.CBTNickname;
				}
				PersistentScene.Static.SceneMoveManager.MoveScene(
					SceneType.LandScapeNickName, false, null, true, true);
			}
			else if (response.BattleExist)
			{
				// バトル中
				PersistentScene.Static.SceneMoveManager.BattleOnStart = true;
				// Rejoins the running battle with the current deck. Both callbacks given here
				// reset BattleOnStart, show the same error and then continue with
				// ProcessUserLogin, so a failed rejoin falls back to the normal login flow.
				PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(
					response.BattleHostInfo, 
					PersistentScene.Static.UserCardDeckManager.CurrentDeckNo,
					true,
					delegate(BaseSocketItem.BaseResponse battleResponse)
					{
						PersistentScene.Static.SceneMoveManager.BattleOnStart = false;
						string emessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.LOGIN_BATTLE_ENTER_FAIL);
						PersistentScene.Static.ShowErrorPopup(
							emessage, 
							PersistentScene.Static.ProcessUserLogin);
					},
					delegate(BaseSocketItem.BaseResponse battleResponse)
					{
						PersistentScene.Static.SceneMoveManager.BattleOnStart = false;
						string emessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.LOGIN_BATTLE_ENTER_FAIL);
						PersistentScene.Static.ShowErrorPopup(
							emessage, 
							PersistentScene.Static.ProcessUserLogin);
					});
			}
			else
			{
				// 通常のログイン
				PersistentScene.Static.ProcessUserLogin();
			}

            // Register促進ポップアップ
            if (response.IsUserRegistered)
            {
                // The flag is set after the routing calls above and simply mirrors
                // IsUserRegistered.
                PersistentScene.Static.IsShowRegisteredRewardPopup = true;
            }
            else
            {
                PersistentScene.Static.IsShowRegisteredRewardPopup = false;
            }

            PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.GAME_START);
        },
        onResponseFail:  delegate(Shared.Login.Response response) {
            // On failure the server's MessageKey and MessageArg pick the localized text.
            // errorFunc, when provided, runs only after the error popup is closed.
            PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.GAME_REPLY);

            DebugWrapper.Log("LoginId Response Failed");

            string emessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(emessage, delegate {
                if (errorFunc != null) {
                    errorFunc(response);
                }
            });
        },
        requestToServerArgs:     PersistentScene.RequestToServerArgs.HideErrorPanel | PersistentScene.RequestToServerArgs.SslRequest);
    }
}
