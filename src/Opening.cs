/*
 * Runs the opening dialogue: it starts the background music, loads dialogue rows from a CSV
 * resource and, after one second, types row 1. Each row is driven by its columns: column 0 is the
 * text, column 1 the speaker colour, column 6 the transition and column 9 the typing speed. When
 * ctrlOpText runs while no typing is in progress, the tap object is bound to setNextOpText or
 * setEndOpText. setNextOpText replays the label fade and shows the next row a second later.
 * setEndOpText fades everything over three seconds and moves to the Load scene with "Game" as
 * target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyLib;

/// <summary>
/// [NO.196]オープニングスクリプト
/// </summary>
public class Opening : MonoBehaviour
{
    // Constructor ============================================================
    #region Constructor
    #endregion

    // Field, Property ========================================================
    #region Field, Propertys
    /// <summary> TyperTextオブジェクト </summary>
    public GameObject goTyperText;
    /// <summary> Tapオブジェクト </summary>
    public GameObject goTap;
    /// <summary> オープニングセリフ格納用CSVファイル </summary>
	private TextAsset taOpCsvFile;
    /// <summary> オープニングセリフ格納用CSVデータ配列 </summary>
	private string[,] strOpLoadText;
    /// <summary> [true]文字送りのスピードが全セリフ終了していない場合true </summary>
    private bool bChangeSpeed;
    /// <summary> [Script]OpTypingTextスクリプトを格納 </summary>
	private OpTypingText ttOpTypingText;
    /// <summary> [Script]オープニング専用：文章を表示する場所 UILabel </summary>
	public UILabel uilOpText;
    /// <summary> 名前ラベル透明度変化スクリプト格納用 </summary>
    private TweenAlpha twAlphaText;
    /// <summary> [Object]MiddleObj格納用 </summary>
    public GameObject goMiddleObj;
    /// <summary> [Object]フェードアウトオブジェクトを格納する場所 </summary>
    public GameObject goAllNotActive;
    /// <summary> 背景スライドアウト用 </summary>
    private GameObject goSceneFadeOut;
    #endregion

    // Unity event functions ==================================================
    // ------------------------------------------------------------------
    #region Method:Awake()　
    void Awake()
    {

    }
    #endregion

    // ------------------------------------------------------------------
    #region Method:Start()
    /// <summary>
    /// [Unity]Startメソッド
    /// </summary>
    void Start()
    {
        // Both sounds are registered here so later calls can refer to them by the names "saiban"
        // and "button".
        AudioManager.instance._SetData("saiban", enumSoundType.BGM, false, 0.3f, true);
        AudioManager.instance._SetData("button", enumSoundType.SE, false, 1.0f, false);

        AudioManager.instance._Play("saiban");

        // GameObject.Find returns null if no active object named OpTextLabel exists, and
        // GetComponent would then throw.
        this.twAlphaText = GameObject.Find("OpTextLabel").GetComponent<TweenAlpha>();

        // The coroutine runs only to its first wait here, so setCsvData fills strOpLoadText before
        // ctrlOpText(1) reads it one second later.
        StartCoroutine("scOpningText");
        this.setCsvData();
    }
    #endregion

    // User event functions ===================================================
    #region User event functions


    #endregion

    // Private/Protected methods ==============================================
    #region Private/Protected methods
    /// <summary>
    /// 数秒待機後セリフを移す
    /// </summary>
    IEnumerator scOpningText()
    {
        yield return new WaitForSeconds(1.0f);
        //セリフを移す
        this.ctrlOpText(1);
    }
    
    /// <summary>
    /// オープニングセリフを表示するための記述を制御
    /// </summary>
    protected void setCsvData()
    {
        //CSVファイルを読み込むのを制御
        taOpCsvFile = Resources.Load("CSV/Opening") as TextAsset;
        // The array is indexed [row, column]; this class reads columns 0, 1, 6 and 9.
        strOpLoadText = MyLib.MyCSV.CSVLoad(ref taOpCsvFile);
    }

    protected void ctrlOpText(int iTalkNo)
    {
        // Writing the result back means a repeated call for the same row finds no '@' left, so
        // "Hello@world" becomes two lines only once.
        strOpLoadText[iTalkNo, 0] = strOpLoadText[iTalkNo, 0].Replace('@', '\n');

        this.setTypeingText(iTalkNo, strOpLoadText);

        //文字文が終わっていない場合ルートに入らない
        if (this.ttOpTypingText.bAnimeStatus == false)
        {
            // The colour changes only under the same no-typing condition that loads a new row in
            // setTypeingText.
            this.setFontColor(strOpLoadText[iTalkNo, 1]);
        }

        //遷移条件が次へ
        if (strOpLoadText[iTalkNo, 6] == "Next" && this.ttOpTypingText.bAnimeStatus == false)
        {
            int iWkNextNo = iTalkNo + 1;
            // For row 3 this passes "4", which setNextOpText parses back with int.Parse; any
            // column 6 value other than "Next" or empty binds nothing.
            MyLib.MyMethod.setBm(ref goTap, "setNextOpText", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { iWkNextNo.ToString() }, false);
        }

        //遷移条件が空白
        else if (strOpLoadText[iTalkNo, 6] == string.Empty && this.ttOpTypingText.bAnimeStatus == false)
        {
            // An empty transition column marks the last row and binds the tap to the ending
            // instead.
            MyLib.MyMethod.setBm(ref goTap, "setEndOpText", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { iTalkNo.ToString(), "0" }, false);
        }
    }

    /// <summary>
    /// オープニングでキャラクターが喋っているので喋っているキャラクターの文字色を制御する
    /// </summary>
    protected void setFontColor(string charaNum)
    {
        // Values other than "1" or "2" keep the previous row's colour.
        switch (charaNum)
        {
            case "1":
                uilOpText.color = new Color32(255, 0, 0, 255);
                break;
            case "2":
                uilOpText.color = new Color32(255, 255, 255, 255);
                break;
        }
    }
    
    /// <summary>
    /// 次のテキストを表示する
    /// </summary>
    protected void setNextOpText(string[] strArrArg)
    {
        AudioManager.instance._Play("button");
        // 待機後進む
        goTap.SetActive(false);
        int iTalkNo = int.Parse(strArrArg[0]);

        // Restarting the tween replays the label fade before scTweenAlpha shows the next row.
        this.twAlphaText.ResetToBeginning();
        this.twAlphaText.enabled = true;
        StartCoroutine("scTweenAlpha", iTalkNo);
    }

    /// <summary>
    /// オープニング終了明細を表示する
    /// </summary>
    /// <remarks>タイピングさせてるアニメーションがまだ進んでいる場合、再度呼び出さないようガードを入れる</remarks>
    protected void setEndOpText(string[] strArrArg)
    {
        AudioManager.instance._Play("button");
        
        //文章が流れ終わっていない場合処理を抜ける
        if (this.ttOpTypingText.bAnimeStatus == true)
        {
            // ボタンの表示アニメーションを必ず表示させる
            ttOpTypingText.fIntervalQ = 0.01f;
            // goTap stays active and bound, so another tap after typing finishes runs the ending.
            return;
        }

        // 暗転する際にはテキストアナウンスを非表示にする
        goTyperText.SetActive(false);
        
        goTap.SetActive(false);

        this.twAlphaText.ResetToBeginning();
        this.twAlphaText.enabled = true;
        // Three seconds matches both the BGM fade and the wait in scChgScene.
        this.twAlphaText.duration = 3.0f;

        StartCoroutine("scChgScene");

        // Clearing the reference makes setTypeingText look up TyperManager again if another row is
        // typed.
        this.ttOpTypingText = null;
    }

    /// <summary>
    /// Tween Labelが終了するまでのCoroutine
    /// </summary>
    IEnumerator scTweenAlpha(int iTalkNo)
    {
        yield return new WaitForSeconds(1.0f);
        //タイピング文字送り
        this.ctrlOpText(iTalkNo);
    }

    /// <summary>
    /// 暗転ののちにゲーム画面へ遷移する
    /// </summary>
    IEnumerator scChgScene()
    {
        AudioManager.instance._StopEffect("saiban", 3.0f);
        yield return new WaitForSeconds(3.0f);
        AudioManager.instance._ALLSoundDestroy();

        AppManager.instance.strLoadScene = "Game";
        AppManager.instance.setMoveScene("Load");

        // The fade prefab sits under goMiddleObj at zero local position and unit scale.
        goSceneFadeOut = MyLib.MyMethod.setInstantiate(@"Common/BlackFadeOut");
        MyLib.MyMethod.setParrent(ref goSceneFadeOut, ref goMiddleObj);
        MyLib.MyMethod.setLocalPosition(ref goSceneFadeOut, Vector3.zero);
        MyLib.MyMethod.setLocalScale(ref goSceneFadeOut, Vector3.one);
    }

    /// <summary>
    /// オープニングの文字送りを制御
    /// </summary>
    protected void setTypeingText(int iTalkNo, string[,] strLoadText)
    {
        // goTyperText is activated before the lookup, which matters if TyperManager lies under it,
        // since Find skips inactive objects.
        if (this.ttOpTypingText == null)
        {
            goTyperText.SetActive(true);
            this.ttOpTypingText = GameObject.Find("TyperManager").GetComponent<OpTypingText>();

        }
        
        // 文字送り中でない場合は速度変更フラグを立てる
        if (false == this.ttOpTypingText.bAnimeStatus)
        {
            // Raised for each new row and cleared by setTypeSpeed for "High" or "Low", so only
            // default-speed rows can be sped up.
            bChangeSpeed = true;
        }

        if (this.ttOpTypingText.bAnimeStatus == false)
        {
            this.setTypeSpeed(strLoadText[iTalkNo, 9]);
            this.uilOpText.text = string.Empty;
            this.ttOpTypingText.strMessageText = strLoadText[iTalkNo, 0];
        }

        // 速度変更フラグがTrueの時 セリフ再生の速度を速める
        else if (this.ttOpTypingText.bAnimeStatus == true && bChangeSpeed == true)
        {
            // Example: a row with an empty column 9 types at interval 0.1, and a call arriving
            // while it is still typing drops that interval to 0.01.
            this.ttOpTypingText.fIntervalQ = 0.01f;
        }

    }

    /// <summary>
    /// 文字送りのスピードを調整する
    /// </summary>
    protected void setTypeSpeed(string strTalkNum)
    {
        // Any value but "High" or "Low", empty included, falls to 0.1.
        switch (strTalkNum)
        {
            case "High":
                this.ttOpTypingText.fIntervalQ = 0.05f;
                bChangeSpeed = false;
                break;
            case "Low":
                this.ttOpTypingText.fIntervalQ = 0.5f;
                bChangeSpeed = false;
                break;
            default:
                this.ttOpTypingText.fIntervalQ = 0.1f;
                break;

        }
    }
    
    #endregion

    // End of Class ===========================================================
}
