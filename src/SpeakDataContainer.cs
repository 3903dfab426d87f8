/*
 * Turns dialogue script strings into SpeakData objects through a table of command factories, and
 * provides static helpers that inspect, filter and rewrite SpeakData arrays. Commands are
 * registered by name. A script is split into blocks on '#' and each block into tokens on ','. The
 * first token picks the factory, which builds the entry from a SpeakDataContext over all the
 * tokens. The static helpers do not use the registered commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using Shared.DataManager;

/// <summary>
///     文章データを管理するクラスです。
/// </summary>
public class SpeakDataContainer {
    /// <summary>
    ///     文章データファクトリを格納する Dictionary です。
    /// </summary>
    private readonly Dictionary<string, SpeakDataFactory> _commandDictionary = new Dictionary<string, SpeakDataFactory>();

    /// <summary>
    /// テキスト以外のコマンドを追加します。
    /// </summary>
    /// <param name="command">コマンド文字列</param>
    /// <param name="speakDataFactory">コマンド用の文章データファクトリ</param>
    public void AddSpeakCommand(string command, SpeakDataFactory speakDataFactory) {
        // Names are stored lowercased and lookups lowercase too, so matching ignores letter case.
        // Remove followed by Add lets a later registration replace an earlier one instead of
        // throwing on a duplicate key.
        command = command.ToLower();

        _commandDictionary.Remove(command);
        _commandDictionary.Add(command, speakDataFactory);
    }

    /// <summary>
    ///     トークンリストから該当するファクトリの SpeakData を生成します。
    /// </summary>
    /// <param name="tokens">トークンリスト</param>
    public SpeakData CreateSpeakData(string[] tokens) {
        // A null or empty token array yields null.
        if (tokens == null || tokens.Length == 0) {
            return null;
        }

        //要素0にコマンドが入っているので取り出す。末尾の話者付きのコマンドに対応する。
        var command = SpeakDataContext.TrimEnd(tokens[0]).ToLower();

        // An unknown command yields null rather than throwing, so callers can skip it.
        if (_commandDictionary.ContainsKey(command)) {
            // The context receives the whole token array, command included.
            var speakDataContext = new SpeakDataContext(tokens);

            return _commandDictionary[command].CreateSpeakData(speakDataContext);
        }

        return null;
    }

    /// <summary>
    ///     文字列から SpeakData[] を生成します。
    /// </summary>
    /// <param name="value">設定値</param>
    public SpeakData[] CreateZoneSpeakDataFromString(string value) {
        var speakDataList = new List<SpeakData>();

        //#で分割して各トークンに分割
        var textBlocks = value.Split(new[] { '#' });

        // For "L,Hello#WAIT,1" the blocks are "L,Hello" and "WAIT,1", which give the tokens [L,
        // Hello] and [WAIT, 1]. A null value throws at Split.
        foreach (var textBlock in textBlocks) {
            //,で分割して各属性に分割
            var tokens = textBlock.Split(new[] { ',' });

            var speakData = CreateSpeakData(tokens);

            // Blocks with an unregistered command are left out, so the result can be shorter than
            // the number of blocks.
            if (speakData != null) {
                speakDataList.Add(speakData);
            }
        }

        return speakDataList.ToArray();
    }

    /// <summary>
    ///     文字列から List&lt;SpeakData&gt; を生成します。
    /// </summary>
    /// <param name="value">設定値</param>
    public List<SpeakData> CreateZoneSpeakDataFromStringToList(string value) {
        // Parses exactly as CreateZoneSpeakDataFromString does, but returns the List instead of an
        // array.
        var speakDataList = new List<SpeakData>();

        //#で分割して各トークンに分割
        var textBlocks = value.Split(new[] { '#' });

        foreach (var textBlock in textBlocks) {
            //,で分割して各属性に分割
            var tokens = textBlock.Split(new[] { ',' });

            var speakData = CreateSpeakData(tokens);
            if (speakData != null) {
                speakDataList.Add(speakData);
            }
        }

        return speakDataList;
    }

    /// <summary>
    ///     SpeakData がテキスト表示用かどうか判定します。
    /// </summary>
    /// <param name="speakData">SpeakData</param>
    /// <returns>テキスト表示用の SpeakData かどうか</returns>
    public static bool IsTextSpeakData(SpeakData speakData) {
        // A null entry counts as not text.
        return speakData != null && speakData.IsTextSpeakData();
    }

    /// <summary>
    ///     配列の中にテキスト表示用のSpeakDataがあるかどうか判定します。
    /// </summary>
    /// <param name="speakDatas">SpeakData の配列</param>
    /// <returns>テキスト表示用の SpeakData かどうか</returns>
    public static bool IsTextSpeakData(SpeakData[] speakDatas) {
        // Returns true at the first text entry; an empty array gives false, and a null array
        // throws.
        foreach (var data in speakDatas) {
            if (IsTextSpeakData(data)) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 配列の中にTipsを表示させないデータが含まれているか判定します。
    /// </summary>
    /// <param name="speakDatas">SpeakDataの配列</param>
    /// <returns>Tipsを表示すべきかどうか</returns>
    public static bool NeedShowTips(SpeakData[] speakDatas) {
        // An empty array, or one holding only null entries, gives true.
        foreach (var speakData in speakDatas) {
            if (speakData != null && !speakData.NeedShowTips()) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    ///     テキスト同士の間の要素に新しく要素を挿入します。
    /// </summary>
    /// <param name="speakDatas">SpeakData の配列</param>
    /// <param name="creator">挿入要素生成関数</param>
    public static SpeakData[] InsertSpeakDataBetweenTexts(SpeakData[] speakDatas,
        Func<SpeakData, SpeakData> creator) {
        // isTextSpeakData records whether any text has been seen so far, and currentTextSpeakData
        // is the most recent text, which is what creator receives.
        var isTextSpeakData = false;
        var newSpeakDatas = new List<SpeakData>();
        SpeakData currentTextSpeakData = null;

        for (var i = 0; i < speakDatas.Length; i++) {
            var currentSpeakData = speakDatas[i];

            if (IsTextSpeakData(currentSpeakData)) {
                if (isTextSpeakData) {
                    // Worked example: [T1, X, T2] becomes [T1, X, c(T1), T2, c(T2)]. The item for
                    // a text goes right before the next text, after any non-text entries between
                    // them.
                    newSpeakDatas.Add(creator(currentTextSpeakData));
                }
                else {
                    isTextSpeakData = true;
                }

                currentTextSpeakData = currentSpeakData;
            }

            newSpeakDatas.Add(currentSpeakData);
        }

        //最後の一個の処理。ループ回じゃ追加できないからここでやる。
        if (isTextSpeakData) {
            // With no text entries the input is copied unchanged, and an empty input gives an
            // empty array.
            newSpeakDatas.Add(creator(currentTextSpeakData));
        }

        return newSpeakDatas.ToArray();
    }

    /// <summary>
    ///     speakDatasの要素のうち、speakContextで有効と判定された要素のみ取り出して配列にします。
    /// </summary>
    /// <param name="speakDatas">SpeakData の配列</param>
    /// <param name="speakContext">スピーカーコンテキスト</param>
    public static SpeakData[] FilterSpeakData(SpeakData[] speakDatas, object speakContext) {
        // Keeps the original order. A null array throws ArgumentNullException, and a null entry
        // throws when IsValid is called on it.
        return speakDatas.Where(currentSpeakData => currentSpeakData.IsValid(speakContext)).ToArray();
    }
}
