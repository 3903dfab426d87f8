/*
 * Loads each zone's scripted dialogue from a table file and hands out the start, clear and
 * numbered event sequences for each zone. The constructor builds one SpeakDataContainer and
 * registers every command name on it. LoadDataFromFile then queues a base table task and a
 * localized table task; both send their rows through AddData. AddData parses each column into
 * SpeakData arrays through that container and stores them by zone number under a lock. Readers
 * call GetZoneSpeakData, and before playback InitSpeakData filters a sequence and inserts show and
 * next steps around its text entries.
 */
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
///     ゾーンの文章進行マネージャです。
/// </summary>
public class ClientZoneSpeakDataManager : TableManager, IAsyncTableManager {
    /// <summary>
    ///     イベントコマンドの最大数です。
    /// </summary>
    public const int MaxSpeakEventCount = 10;

    /// <summary>
    ///     ゾーンIDに対応する文章データを格納する Dictionary です。
    /// </summary>
    private readonly Dictionary<int, ZoneSpeakListData> _dataStorage = new Dictionary<int, ZoneSpeakListData>();

    /// <summary>
    /// コンストラクタです。
    /// </summary>
    public ClientZoneSpeakDataManager() {
        // SpeakDataContainer インスタンスを作成します。
        LocalSpeakDataContainer = new SpeakDataContainer();

        // SpeakDataContainer にコマンドを登録します。
        InitSpeakDataCommand(LocalSpeakDataContainer);
    }

    /// <summary>
    ///     SpeakContainer インスタンスを取得します。
    /// </summary>
    public SpeakDataContainer LocalSpeakDataContainer { get; private set; }

    /// <summary>
    ///     指定したテーブルファイルからデータを読み込みます。
    /// </summary>
    /// <param name="fileName">テーブルファイル名</param>
    public void LoadDataFromFile(string fileName) {
        // The first task reads the non-localized table, and its OnStart callback empties the
        // storage so zones from an earlier load are not kept.
        var table = new TableTask();

        //「Data」に在るファイルから、暗号化されたファイルを取得します。
        table.FileName = PersistentScene.Static.GetTableFullPath(fileName, PersistentScene.TableLocalizeType.None);
        table.Unicode = true;
        table.OnStart = () => {
            lock (_dataStorage) {
                _dataStorage.Clear();
            }
        };
        // AddData takes one row as a dictionary of column names to values.
        table.OnLoadListData = AddData;

        AddTask(table);

        //「Data/Localize/(言語種別)」に在るファイルから、暗号化されたファイルがあった場合、「Data」に在るファイルの代わりに読み込みます。
        table = new TableTask();
        // The second task reads the localized table into the same storage. It has no OnStart, so
        // nothing is cleared: a localized row replaces the ZoneSpeakData of the base row with the
        // same ZoneNumber, and zones absent from it keep their base data.
        table.FileName = PersistentScene.Static.GetTableFullPath(fileName,
            PersistentScene.TableLocalizeType.LocalizeNormal);
        table.Unicode = true;
        table.OnLoadListData = AddData;

        // This task is queued after the base task.
        AddTask(table);
    }

    /// <summary>
    /// 指定したデータを追加します。
    /// </summary>
    /// <param name="valueDictionary">追加するデータ</param>
    public void AddData(IDictionary valueDictionary) {
        // A null row is ignored.
        if (valueDictionary != null) {
            // The zone number arrives boxed as a long. Unboxing must name the exact boxed type, so
            // it is unboxed to long and then narrowed to int; a value of another type throws
            // InvalidCastException, and a value outside the int range wraps in the default
            // unchecked context.
            var zoneNumber = (int) (long) valueDictionary["ZoneNumber"];
            // StartZone and ClearZone go to CreateZoneSpeakDataFromString without the empty check
            // the event columns get. That method splits its argument, so both columns must hold
            // strings.
            var startZoneString = valueDictionary["StartZone"] as string;
            var clearZoneString = valueDictionary["ClearZone"] as string;

            var zoneSpeakData = new ZoneSpeakData {
                StartSpeakData = LocalSpeakDataContainer.CreateZoneSpeakDataFromString(startZoneString),
                ClearSpeakData = LocalSpeakDataContainer.CreateZoneSpeakDataFromString(clearZoneString),
                EventZoneSpeakDataDictionary = new Dictionary<int, SpeakData[]>()
            };

            // Reads EventZone1 through EventZone9. i starts at 1 and stops below
            // MaxSpeakEventCount (10), so there is no EventZone0 and no EventZone10.
            for (var i = 1; i < MaxSpeakEventCount; i++) {
                var eventZoneString = valueDictionary["EventZone" + i] as string;

                // An empty column, or one that is not a string, becomes an empty array instead of
                // being parsed. Every index from 1 to 9 therefore gets an entry, and lookups by
                // event number need no key check.
                var speakData = string.IsNullOrEmpty(eventZoneString)
                    ? new SpeakData[0]
                    : LocalSpeakDataContainer.CreateZoneSpeakDataFromString(eventZoneString);

                zoneSpeakData.EventZoneSpeakDataDictionary.Add(i, speakData);
            }

            // Parsing is done before the lock is taken; only the dictionary update is guarded.
            lock (_dataStorage) {
                ZoneSpeakListData zoneSpeakListData;

                // An existing ZoneSpeakListData is reused and only its ZoneSpeakData is replaced.
                // A later row for the same zone overwrites the earlier one, and any reference to
                // that list object obtained earlier sees the new data.
                if (!_dataStorage.TryGetValue(zoneNumber, out zoneSpeakListData)) {
                    zoneSpeakListData = new ZoneSpeakListData();
                    _dataStorage[zoneNumber] = zoneSpeakListData;
                }

                zoneSpeakListData.ZoneSpeakData = zoneSpeakData;
            }
        }
    }

    /// <summary>
    /// 指定したゾーンの ZoneSpeakListData を取得します。
    /// </summary>
    /// <param name="zoneId">ゾーンID</param>
    private ZoneSpeakListData GetZoneSpeakListData(int zoneId) {
        ZoneSpeakListData zoneSpeakListData;

        lock (_dataStorage) {
            // Leaves zoneSpeakListData null when the zone has not been loaded; the returned object
            // is used after the lock is released.
            _dataStorage.TryGetValue(zoneId, out zoneSpeakListData);
        }

        return zoneSpeakListData;
    }

    /// <summary>
    /// 指定したゾーンの ZoneSpeakData を取得します。
    /// </summary>
    /// <param name="zoneId">ゾーンID</param>
    public ZoneSpeakData GetZoneSpeakData(int zoneId) {
        var zoneSpeakListData = GetZoneSpeakListData(zoneId);

        // Returns null both for an unknown zone and for an entry whose ZoneSpeakData is unset, so
        // callers must check for null.
        if (zoneSpeakListData != null && zoneSpeakListData.ZoneSpeakData != null) {
            return zoneSpeakListData.ZoneSpeakData;
        }

        return null;
    }

    /// <summary>
    /// 必要であればSpeakDataの初期化を行います。
    /// </summary>
    /// <param name="speakProcessorManager">SpeakProcessorManager</param>
    /// <param name="speakDatas">初期化対象のSpeakData</param>
    public static SpeakData[] InitSpeakData(SpeakProcessorManager speakProcessorManager, SpeakData[] speakDatas,
        bool clearSpeakPanelAtLastText) {
        // The context from the processor manager decides, through each entry's IsValid in
        // FilterSpeakData, which entries survive.
        var speakContext = speakProcessorManager.CreateSpeakContext();

        //有効な SpeakData を取得
        var validSpeakailyData = SpeakDataContainer.FilterSpeakData(speakDatas, speakContext);

        //テキスト間に SpeakData を挿入という名の挿入処理追加部分。
        var tempSpeakData = SpeakDataContainer.InsertSpeakDataBetweenTexts(validSpeakailyData, textSpeakData => {
            // In the first pass, each text entry gets a ShowSpeakData at that text's Position,
            // placed just before the next text or at the end. For example, [Left text, WAIT, Right
            // text] becomes [Left text, WAIT, Show Left, Right text, Show Right]. A null argument
            // falls back to SpeakPositionFlag.All.
            return new ShowSpeakData {
                Show = true,
                Position = textSpeakData != null ? (textSpeakData as TextSpeakData).Position : SpeakPositionFlag.All
            };
        });

        //テキスト間に SpeakData を挿入という名の挿入処理追加部分。
        tempSpeakData = SpeakDataContainer.InsertSpeakDataBetweenTexts(tempSpeakData, textSpeakData => {
            //次の会話へ移動
            return new NextSpeakData();
        });

        // The second pass adds a NextSpeakData by the same rule, so when any text exists, the last
        // element is the NextSpeakData added after the final text, and the flag marks it to clear
        // the panel. With no text, the last element is an original entry, and it is flagged only
        // if it is itself a NextSpeakData.
        if (clearSpeakPanelAtLastText && tempSpeakData != null && tempSpeakData.Length > 0) {
            var nextSpeakData = tempSpeakData[tempSpeakData.Length - 1] as NextSpeakData;

            if (nextSpeakData != null) {
                nextSpeakData.ClearSpeakPanel = true;
            }
        }

        // Returns a new array; the speakDatas argument is left as given.
        return tempSpeakData;
    }

    /// <summary>
    /// SpeakDataContainerにコマンドを登録します。
    /// </summary>
    public static void InitSpeakDataCommand(SpeakDataContainer speakDataContainer) {
        // AddSpeakCommand lowercases each name, so table text matches it in any letter case.
        // Registering a name again replaces its factory.
        speakDataContainer.AddSpeakCommand("L", new TextSpeakDataFactory(SpeakPositionFlag.Left, false));
        speakDataContainer.AddSpeakCommand("R", new TextSpeakDataFactory(SpeakPositionFlag.Right, false));
        speakDataContainer.AddSpeakCommand("M", new TextSpeakDataFactory(SpeakPositionFlag.Middle, false));
        // The C-prefixed names build the same position factories as L, R and M, but with true as
        // the second argument.
        speakDataContainer.AddSpeakCommand("CL", new TextSpeakDataFactory(SpeakPositionFlag.Left, true));
        speakDataContainer.AddSpeakCommand("CR", new TextSpeakDataFactory(SpeakPositionFlag.Right, true));
        speakDataContainer.AddSpeakCommand("CM", new TextSpeakDataFactory(SpeakPositionFlag.Middle, true));
        speakDataContainer.AddSpeakCommand("HIDE", new HideSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SENARIO", new SenarioPopupSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("BACKGROUND", new BackgroundImageSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("BACKGROUNDGROUP", new BackgroundGroupImageSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("FLIP", new FlipSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("NEXT", new NextSpeakDataFactory());
        // Each of these pairs differs only in InPackage: the name ending in 2 sets it true.
        speakDataContainer.AddSpeakCommand("SE", new SESpeakDataFactory {InPackage = false});
        speakDataContainer.AddSpeakCommand("SE2", new SESpeakDataFactory {InPackage = true});
        speakDataContainer.AddSpeakCommand("VOICE", new VoiceSpeakDataFactory {InPackage = false});
        speakDataContainer.AddSpeakCommand("VOICE2", new VoiceSpeakDataFactory {InPackage = true});
        speakDataContainer.AddSpeakCommand("BGM", new BGMSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SHAKE", new ShakePortraitSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SHAKESCREEN", new ShakeScreenSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SHAKEBG", new ShakeBackgroundSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SHAKEBGLOOP", new ShakeBackgroundEndlessSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("FONTSIZE", new FontSizeSpeakDataFactory());
        // FADEIN and FADEOUT share one factory type and differ only by the constructor flag.
        speakDataContainer.AddSpeakCommand("FADEIN", new FadeSceneSpeakDataFactory(true));
        speakDataContainer.AddSpeakCommand("FADEOUT", new FadeSceneSpeakDataFactory(false));
        speakDataContainer.AddSpeakCommand("FLASH", new FlashSceneSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("SHADE", new ShadeSpeakDataFactory());
        // GRAY and GREY are two names mapped to separate instances of the same factory type.
        speakDataContainer.AddSpeakCommand("GRAY", new GrayscaleSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("GREY", new GrayscaleSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("WAIT", new WaitSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("NA", new NarrationSpeakDataFactory());
        //立ち絵にライトを当てて目立たせる
        speakDataContainer.AddSpeakCommand("LL", new PortraitLightDataFactory(SpeakPositionFlag.Left));
        speakDataContainer.AddSpeakCommand("LR", new PortraitLightDataFactory(SpeakPositionFlag.Right));
        speakDataContainer.AddSpeakCommand("LM", new PortraitLightDataFactory(SpeakPositionFlag.Middle));
        speakDataContainer.AddSpeakCommand("FX", new FxSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("FXCLEAR", new FxClearSpeakDataFactory());
        speakDataContainer.AddSpeakCommand("FOCUSUI", new FocusUIDataFactory());
        speakDataContainer.AddSpeakCommand("FOCUSPOS", new FocusPosDataFactory());
        speakDataContainer.AddSpeakCommand("CLEARFOCUS", new ClearFocusDataFactory());
        speakDataContainer.AddSpeakCommand("WAITFOCUS", new WaitFocusDataFactory());
        speakDataContainer.AddSpeakCommand("UITOUCH", new UITouchDataFactory());
        // ENABLEUI/DISABLEUI, and ENABLEFOCUS/DISABLEFOCUS below, each share a factory type
        // switched by the boolean argument.
        speakDataContainer.AddSpeakCommand("ENABLEUI", new EnableUIDataFactory(true));
        speakDataContainer.AddSpeakCommand("DISABLEUI", new EnableUIDataFactory(false));
        speakDataContainer.AddSpeakCommand("POPUP", new TutorialPopupDataFactory());
        speakDataContainer.AddSpeakCommand("POPUPDUMMY", new TutorialFocusablePopupDataFactory());
        speakDataContainer.AddSpeakCommand("ENABLEFOCUS", new EnableFocusDataFactory(true));
        speakDataContainer.AddSpeakCommand("DISABLEFOCUS", new EnableFocusDataFactory(false));
        speakDataContainer.AddSpeakCommand("DESTROYPOPUP", new DestroyPopupDataFactory());
        speakDataContainer.AddSpeakCommand("SHOWSTARTPOPUP", new TutorialStartPopupDataFactory());
        speakDataContainer.AddSpeakCommand("NOTICEUI", new NoticeUIDataFactory());
        speakDataContainer.AddSpeakCommand("NOTICEPOS", new NoticePosDataFactory());
        speakDataContainer.AddSpeakCommand("WAITSCENEMOVE", new WaitSceneMoveDataFactory());
        speakDataContainer.AddSpeakCommand("MOVESCENE", new MoveSceneDataFactory());
        speakDataContainer.AddSpeakCommand("SHOWAREA", new ShowAreaListDataFactory());
        speakDataContainer.AddSpeakCommand("ENTERAREA", new EnterAreaDataFactory());
        speakDataContainer.AddSpeakCommand("MOVEAREA", new MoveAreaDataFactory());
        speakDataContainer.AddSpeakCommand("SETADVENTUREPROGRESS", new SetAdventureProgressDataFactory());
        speakDataContainer.AddSpeakCommand("SELECTCARD", new SelectCardDataFactory());
        speakDataContainer.AddSpeakCommand("DECKSETTING", new DeckSettingDataFactory());
        speakDataContainer.AddSpeakCommand("CLEARCARD", new ClearCardDataFactory());
        speakDataContainer.AddSpeakCommand("CLEARITEM", new ClearItemDataFactory());
        speakDataContainer.AddSpeakCommand("ADDCARD", new AddCardDataFactory());
        speakDataContainer.AddSpeakCommand("ADDITEM", new AddItemDataFactory());
        speakDataContainer.AddSpeakCommand("CARDENHANCE", new CardEnhanceDataFactory());
        speakDataContainer.AddSpeakCommand("CARDEVOLVE", new CardEvolveDataFactory());
        speakDataContainer.AddSpeakCommand("CARDSYNTHESIZE", new CardSynthesizeDataFactory());
        speakDataContainer.AddSpeakCommand("SETGOLD", new SetGoldDataFactory());
        speakDataContainer.AddSpeakCommand("SETCASH", new SetCashDataFactory());
        speakDataContainer.AddSpeakCommand("PLAYGACHA", new PlayGachaDataFactory());
        speakDataContainer.AddSpeakCommand("INITRECOVERLIST", new InitRecoverListDataFactory());
        speakDataContainer.AddSpeakCommand("RECOVERWORNCARD", new RecoverWornCardDataFactory());
        speakDataContainer.AddSpeakCommand("RECEIVEWORNCARD", new ReceiveWornCardDataFactory());
        speakDataContainer.AddSpeakCommand("SAVEDATA", new SaveClientDataFactory());
        speakDataContainer.AddSpeakCommand("LOADDATA", new LoadClientDataFactory());
        speakDataContainer.AddSpeakCommand("ENEMYSKILLATTACK", new TutorialEnemySkillAttackDataFactory());
        speakDataContainer.AddSpeakCommand("USECARDSKILL", new UseSkillDataFactory());
        speakDataContainer.AddSpeakCommand("NORMALATTACK", new NormalAttackDataFactory());
        speakDataContainer.AddSpeakCommand("ALLYNORMALATTACK", new AllyNormalAttackDataFactory());
        speakDataContainer.AddSpeakCommand("BATTLEEND", new BattleEndDataFactory());
        speakDataContainer.AddSpeakCommand("STARTCOOLTIME", new StartCoolTimeDataFactory());
        speakDataContainer.AddSpeakCommand("STARTGLOBALCOOLTIME", new StartGlobalCoolTimeDataFactory());
        speakDataContainer.AddSpeakCommand("BATTLESPEAK", new BattleSpeakDataFactory());
        // For a command name not registered here, CreateSpeakData returns null and
        // CreateZoneSpeakDataFromString drops that block.
        speakDataContainer.AddSpeakCommand("SHOWGREETMESSAGE", new ShowGreetMessageDataFactory());
    }
}
