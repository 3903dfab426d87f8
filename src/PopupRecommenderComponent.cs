/*
 * Coupon and recommender code popup. Update reformats both inputs every frame, adding a space
 * every four characters for coupons and every three for user codes. A submit button is enabled
 * only when its input's formatted length equals maxChars. Submitting strips the spaces and sends a
 * server request. Error replies are mapped to localized messages, and unknown codes fall back to
 * RECOMMENDER_UNKNOW. A successful recommender registration hides the recommender box and centres
 * the coupon box. The player's own user code is shown in the same three-digit grouping, and can be
 * copied to the Android clipboard.
 */
using UnityEngine;
using Shared;

public class PopupRecommenderComponent : MonoBehaviour
{
    #region PublicVariables

    public      GameObject              CouponCodeButton;
    public      GameObject              CouponCodeButtonDisabled;

    public      GameObject              RecommenderCodeButton;
    public      GameObject              RecommenderCodeButtonDisabled;

    public      GameObject              CopyMyIDButton;

    public      UIInput                 CouponCodeLabel;
    public      UIInput                 RecommenderCodeLabel;
    public      UILabel                 MyIDLabel;

    public      GameObject              CouponCodeBox;
    public      GameObject              RecommenderCodeBox;
    
    #endregion

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(CouponCodeButton, this.gameObject, this.OnClickCouponCode);
        UIHelper.RegisterUIButtonHandler(RecommenderCodeButton, this.gameObject, this.OnClickRecommenderCode);
        UIHelper.RegisterUIButtonHandler(CopyMyIDButton, this.gameObject, this.OnClickCopyMyID);
        // Shows the player's own code in the same 3-digit grouping that Update applies to typed
        // codes.
        UIHelper.SetUiLabelText(MyIDLabel, GetUserCodeFormatString(PersistentScene.Static.AccountInfo.UserCode.ToString()));
    }

    void Start()
    {
        //쿠폰번호
        UIHelper.EnableGameObject(CouponCodeButton, false);
        UIHelper.EnableGameObject(CouponCodeButtonDisabled, true);

        //추천인
        UIHelper.EnableGameObject(RecommenderCodeButton, false);
        UIHelper.EnableGameObject(RecommenderCodeButtonDisabled, true);

        if (CouponCodeLabel != null)
        {
            CouponCodeLabel.text = string.Empty;
            // Clears the default text as well, so the empty inputs show nothing.
            CouponCodeLabel.defaultText = string.Empty;
            if (CouponCodeLabel.label != null)
            {
                CouponCodeLabel.label.text = string.Empty;
            }
        }

        if (RecommenderCodeLabel != null)
        {
            RecommenderCodeLabel.text = string.Empty;
            RecommenderCodeLabel.defaultText = string.Empty;

            if (RecommenderCodeLabel.label != null)
            {
                RecommenderCodeLabel.label.text = string.Empty;
            }
        }
    }

    void OnEnable()
    {
        if (CouponCodeLabel != null)
        {
            // Empties the inputs each time the popup is enabled, not only on the first Start.
            CouponCodeLabel.text = string.Empty;
        }

        if (RecommenderCodeLabel != null)
        {
            RecommenderCodeLabel.text = string.Empty;
        }
    }

    private void HideRightCode()
    {
        UIHelper.EnableGameObject(RecommenderCodeBox, false);

        // Keeps y and z and sets x to 0, so the coupon box moves to the centre once the
        // recommender box is gone.
        Vector3 position = new Vector3(0.0f, CouponCodeBox.transform.localPosition.y, CouponCodeBox.transform.localPosition.z);
        CouponCodeBox.transform.localPosition = position;
    }

    private void OnClickCouponCode()
    {
        PersistentScene.Static.OnSubmitUIInput(CouponCodeLabel, () =>
        {
            string couponCode = CouponCodeLabel.text;
            //공백 제거
            couponCode = couponCode.Replace(" ", string.Empty);

            Shared.UseCoupon.Request req = new Shared.UseCoupon.Request { CouponCode = couponCode };

            PersistentScene.RequestToServer<Shared.UseCoupon.Request,
                                            Shared.UseCoupon.Response>(req,
                response =>
                {
                    string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.USECOUPON_SUCCESS);
                    PersistentScene.Static.ShowGeneralPopup(message, null);

                    // The input is cleared only on success, so a failed code stays on screen for
                    // correction.
                    CouponCodeLabel.text = string.Empty;
                },

                response =>
                {
                    // SystemError and any code not listed keep this fallback key.
                    BaseSocketItem.ErrorMessageKey messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_UNKNOW;
                    switch (response.ErrorCode)
                    {
                        case Shared.UseCoupon.ErrorCode.InvalidCouponCode:
                            {
                                //쿠폰코드 오류
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_INCORRECT_COUPON;
                            }
                            break;

                        case Shared.UseCoupon.ErrorCode.InvalidDate:
                            {
                                //유효기간 만료
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_END_LIFTTIME;
                            }
                            break;

                        case Shared.UseCoupon.ErrorCode.ExceededMaxUseCount:
                            {
                                //최대 사용 횟수 초과
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_OVER_USECOUNT;
                            }
                            break;

                        case Shared.UseCoupon.ErrorCode.ExceededMaxUseCountInEvent:
                            {
                                //기간내에 사용 횟수 초과
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_END_USECOUNT_IN_LIFETIME;
                            }
                            break;

                        case Shared.UseCoupon.ErrorCode.SystemError:
                            {
                                //기타 오류
                            }
                            break;
                    }

                    string message = UtilityLocalize.GetErrorMessage(messageKey);
                    PersistentScene.Static.ShowErrorPopup(message, null);
                },

                PersistentScene.RequestToServerArgs.HideErrorPanel
            );
        });
    }

    public static string GetUserCodeFormatString(string userCode)
    {
        // Inserts a space every third character and skips spaces already there, so the result is
        // stable when applied again. For example, "123456789" becomes "123 456 789", and
        // formatting that again gives the same string. Codes of 3 characters or fewer are returned
        // unchanged.
        for (int i = 3; i < userCode.Length; i += 3)
        {
            if (userCode[i] == ' ')
            {
                ++i;
                continue;
            }

            userCode = userCode.Insert(i++, " ");
        }

        return userCode;
    }

    void Update()
    {
        //문자열 조정
        string couponCode = string.Empty;

        if( CouponCodeLabel != null )
        {
            couponCode = CouponCodeLabel.text;
        }
        // Coupon codes are grouped by four. For example, "ABCDEFGH" becomes "ABCD EFGH".
        for(int i = 4; i < couponCode.Length; i += 4)
        {
            if (couponCode[i] == ' ')
            {
                ++i;
                continue;
            }

            couponCode = couponCode.Insert(i++, " ");
        }

        if (CouponCodeLabel != null)
        {
            CouponCodeLabel.text = couponCode;
            // Compares against the formatted length, so maxChars has to count the inserted spaces
            // for the button to turn on.
            bool isMaxChars = CouponCodeLabel.maxChars == CouponCodeLabel.text.Length;
            UIHelper.EnableGameObject(CouponCodeButton, isMaxChars);
            UIHelper.EnableGameObject(CouponCodeButtonDisabled, !isMaxChars);

        }

        if (RecommenderCodeLabel != null)
        {
            // Rewrites the recommender input every frame. This is stable because reformatting an
            // already grouped code changes nothing.
            RecommenderCodeLabel.text = GetUserCodeFormatString(RecommenderCodeLabel.text);

            bool isMaxChars = RecommenderCodeLabel.maxChars == RecommenderCodeLabel.text.Length;
            UIHelper.EnableGameObject(RecommenderCodeButton, isMaxChars);
            UIHelper.EnableGameObject(RecommenderCodeButtonDisabled, !isMaxChars);
        }
    }

    private void OnClickRecommenderCode()
    {
        PersistentScene.Static.OnSubmitUIInput(RecommenderCodeLabel, () =>
        {
            Shared.RegisterRecommender.Request req = new Shared.RegisterRecommender.Request();
            
            // Convert.ToInt32 throws if the unspaced text is not an integer within int range.
            req.UserCode = System.Convert.ToInt32(RecommenderCodeLabel.text.Replace(" ", string.Empty));
           
            // Entering your own code is rejected here, before any request is sent.
            if( PersistentScene.Static.AccountInfo.UserCode == req.UserCode )
            {
                string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.RECOMMENDER_INSERT_MYCODE);
                PersistentScene.Static.ShowErrorPopup(message, null);
                return;
            }

            PersistentScene.RequestToServer<Shared.RegisterRecommender.Request,
                                            Shared.RegisterRecommender.Response>(req,
                response =>
                {
                    string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RECOMMENDER_REGISTRY_SUCCESS);
                    PersistentScene.Static.ShowGeneralPopup(message, null);

                    // After a successful registration, the recommender box is removed from the
                    // popup.
                    HideRightCode();
                },

                response =>
                {
                    BaseSocketItem.ErrorMessageKey messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_UNKNOW;
                    switch (response.ErrorCode)
                    {
                        case Shared.RegisterRecommender.ErrorCode.NotEnoughLevel:
                            {
                                //레벨이 높다
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_NOTENOUGHLEVEL;
                            }
                            break;

                        case Shared.RegisterRecommender.ErrorCode.InvalidUserCode:
                            {
                                //번호가 조작되었다.
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_INVALIDUSERCODE;
                            }
                            break;

                        case Shared.RegisterRecommender.ErrorCode.NotFound:
                            {
                                //유저번호 없음
                                messageKey = BaseSocketItem.ErrorMessageKey.FRIEND_SEARCH_NOT_FOUND;
                            }
                            break;

                        case Shared.RegisterRecommender.ErrorCode.AlreadyRecommend:
                            {
                                //이미 등록
                                messageKey = BaseSocketItem.ErrorMessageKey.RECOMMENDER_ALREADYRECOMMEND;
                            }
                            break;

                        case Shared.RegisterRecommender.ErrorCode.SystemError:
                            {
                                //기타 오류
                            }
                            break;
                    }

                    string message = UtilityLocalize.GetErrorMessage(messageKey);
                    PersistentScene.Static.ShowErrorPopup(message, null);
                },

                PersistentScene.RequestToServerArgs.HideErrorPanel
            );
        });
    }
    
    private void OnClickCopyMyID()
    {
        if( this.MyIDLabel.text != null )
        {
            AndroidJavaClass activityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
            // The clipboard call is made on the Android UI thread through the current activity.
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                AndroidJavaObject clipboard = activity.Call<AndroidJavaObject>("getSystemService", "clipboard");
                AndroidJavaClass ClipData = new AndroidJavaClass ("android.content.ClipData");
                // Stores the label text, with its grouping spaces, as plain text under the clip
                // label "simple text".
                AndroidJavaObject clip = ClipData.CallStatic<AndroidJavaObject> ("newPlainText", "simple text", this.MyIDLabel.text);
                clipboard.Call("setPrimaryClip", clip);
            }));
        }
    }

    private string subGap(string _str)
    {
        int _ix = 0;
        int _ix2 = 0;

        string _strTmp = _str;
        // Removes spaces one at a time while the first space is at an index above 0. For example,
        // "12 34 5" becomes "12345". A string whose first space is at index 0 is returned
        // unchanged.
        while (_strTmp.IndexOf(" ") > 0)
        {
            _ix2 = _strTmp.IndexOf(" ");
            string _str2 = _strTmp.Substring(0, _ix2);
            _ix = _ix2 + 1;

            _str2 += _strTmp.Substring(_ix2 + 1);
            _strTmp = _str2;
        }
        return _strTmp;
    }
}
