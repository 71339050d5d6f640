/*
 * Keeps the game's saved progress in Unity PlayerPrefs behind one scene-persistent object reached
 * through instance. Most setters write a key and call Save at once, so each change is flushed as
 * soon as it is made. Flags are mostly stored as a prefix plus a number, with that number as the
 * value, and are read back with HasKey, so it is the key's presence that matters, not its value.
 * Four keys are also cached in public int fields, which are loaded in Awake and kept in step by
 * setPP.
 */
using UnityEngine;

public class PPManager : MonoBehaviour {

	//①シングルトン管理-----------
	private static PPManager PPManagerInstance = null;

	/// <summary>
	/// A second copy created in a later scene destroys itself and returns before the cache is
	/// loaded, so the first object's fields stay the only live copy.
	/// </summary>
	void Awake(){

		if (PPManagerInstance != null) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);

		PPManagerInstance = this;
		//各PPを全部取る
		getPP("ClearFlg");
		getPP("ClearStgNum");
		getPP("ChallengeStgNum");
		getPP("Review");
	}
	
	void Start () {
	}

	public static PPManager instance
	{
		get
		{
			return PPManagerInstance;
		}
	}

	//①シングルトン管理　終わり----------------------------



	//②全データ消去
	public void deleteAllPP(){
		// Clears every key, but cached fields such as iClearFlg keep their old values until getPP
		// or setPP rewrites them.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
	}

	//④最初のスタートから、1回目のEventを回しているか。
	public int getPPFirstStart(string StartStg){	
		// Reads whatever key is passed, while setPPFirstStart writes only "Start". A missing key
		// reads as 0.
		return PlayerPrefs.GetInt (StartStg);
	}

	//④最初のスタートイベントから、1回目のEventが回ります。
	public void setPPFirstStart(){
		PlayerPrefs.SetInt ("Start" , 1);
		PlayerPrefs.Save ();		
	}

	//⑤課題の進行状況を保持
	public int getPPThinkStatus(){	
		return PlayerPrefs.GetInt ("Step");
	}

	//⑤課題の進行状況を保持
	public void setPPThinkStatus(int thinkStatusNum){	
		PlayerPrefs.SetInt ("Step" , thinkStatusNum);
		PlayerPrefs.Save ();
	}

	//⑥ProtoBaseLocationButton出現状況を保持
	public void setPPPlaceButton(int placeButtonNum){
		// For 3 the key is "PlaceButton3" holding 3, and getPPPlaceButton only checks that this
		// key exists.
		PlayerPrefs.SetInt ("PlaceButton" + placeButtonNum.ToString () , placeButtonNum);
		PlayerPrefs.Save ();
	}

	//⑥ProtoBaseLocationButton出現状況を保持
	public bool getPPPlaceButton(int placeButtonNum){
		return PlayerPrefs.HasKey ("PlaceButton" + placeButtonNum.ToString ());
	}

	//⑦ProtoBaseLocationButtonFirst出現状況を保持
	public void setPPFirstPlace(int firstPlaceNum){
		PlayerPrefs.SetInt ("FirstPlace" + firstPlaceNum.ToString () , firstPlaceNum);
		PlayerPrefs.Save ();
	}

	//⑦ProtoBaseLocationButtonFirst出現状況を保持
	public bool getPPFirstPlace(int firstPlaceNum){
		return PlayerPrefs.HasKey ("FirstPlace" + firstPlaceNum.ToString ());
	}

	//⑧ProtoBaseLocationButtonSecond出現状況を保持
	public void setPPSecondPlace(int firstPlaceNum){
		PlayerPrefs.SetInt ("SecondPlace" + firstPlaceNum.ToString () , firstPlaceNum);
		PlayerPrefs.Save ();
	}

	//⑧ProtoBaseLocationButtonSecond出現状況を取る
	public bool getPPSecondPlace(int firstPlaceNum){
		return PlayerPrefs.HasKey ("SecondPlace" + firstPlaceNum.ToString ());
	}

	//⑨オープニング状態を保持
	[HideInInspector]
	public int iOpeningState;
	public void getPPOpeningState(){	
		// Fills iOpeningState instead of returning a value, and gives 0 until setPPOpeningState
		// has run.
		iOpeningState = PlayerPrefs.GetInt ("Opening" , 0);
	}

	//⑨オープニング状態を保持
	public void setPPOpeningState(){
		PlayerPrefs.SetInt ("Opening" , 1);
		iOpeningState = 1;
		PlayerPrefs.Save ();
	}

	//⑩登場アイテム
	//アイテム取得数
	[HideInInspector]
	public int iHaveItem;
	[HideInInspector]
	public int iHaveMoney;
	[HideInInspector]
	public int iNowExp;
	[HideInInspector]
	public int iAddMoney = 2;

	//アイテム取得を確認する
	public int getPPHaveItem(string itemNum){	
		return PlayerPrefs.GetInt ("Item" + itemNum);
	}

	//アイテム取得を保持
	public void setPPHaveItem(string count , int itemNum){	
		// The key is built from the first argument, and the stored value is the second argument.
		PlayerPrefs.SetInt ("Item" + count, itemNum);
		PlayerPrefs.Save ();
	}


	//⑩´登場アイテム´
	//アイテム取得を確認する
	public int getPPHaveChara(string charaName){	
		return PlayerPrefs.GetInt ("Chara" + charaName);
	}

	//アイテム取得を保持
	public void setPPHaveChara(string count , int itemNum){	
		PlayerPrefs.SetInt ("Chara" + count, itemNum);
		PlayerPrefs.Save ();
	}

	//⑪生理
	public void setPPThinkCheck(string strPlaceName , int iThinkNum){	
		// For place "A" and 2 the key is "ThinkA2", and getPPThinkCheck needs that whole string,
		// not its parts.
		PlayerPrefs.SetInt ("Think" + strPlaceName + iThinkNum.ToString(), iThinkNum);
		PlayerPrefs.Save ();
	}
	
	//⑪
	public bool getPPThinkCheck(string strPlaceNameNum){
		return PlayerPrefs.HasKey (strPlaceNameNum);
	}

	//押している画面状態
	public void setPPTalk(int talkNum){	
		PlayerPrefs.SetInt ("Talk" + talkNum.ToString(), talkNum);
		PlayerPrefs.Save ();
	}

	//押している画面状態
	public int getPPTalk(string talkNum){	
		// Takes the full key, such as "Talk4", and returns 4 after setPPTalk(4) has run, or 0
		// after setPPTalkDelete(4).
		return PlayerPrefs.GetInt (talkNum);
	}

	//押している画面状態
	public void setPPTalkDelete(int talkNum){	
		PlayerPrefs.DeleteKey ("Talk" + talkNum.ToString());
		PlayerPrefs.Save ();
	}

	//押している画面開いたか。
	public void setPPTalkedFlg(string talkflag){
		// Only the key's presence is read back by getPPTalkedFlg, so the stored "1" is never
		// compared.
		PlayerPrefs.SetString ( talkflag, "1");
		PlayerPrefs.Save ();
	}

	//押している画面開いたか。
	public bool getPPTalkedFlg(string talkflag){
		return PlayerPrefs.HasKey(talkflag);
	}

	//⑫持ち点
	public void setPPPower (float power){	
		PlayerPrefs.SetFloat ("Power" , power);
		PlayerPrefs.Save ();
	}

	//⑫持ち点の取得
	public float getPPPower (){	
		return PlayerPrefs.GetFloat ("Power");
	}
		
	//⑬背景
	public void setPPBg (int bgNum){	
		PlayerPrefs.SetInt ("Bg" , bgNum);
		PlayerPrefs.Save ();
	}

	public int getPPBg (string Bg){	
		// setPPBg writes only "Bg", so callers must pass that name to read the value back.
		return PlayerPrefs.GetInt (Bg);
	}


	//⑭Event
	public void setPPUseItem(int iItemNum){
		PlayerPrefs.SetInt ("UseItem" + iItemNum.ToString(), iItemNum);
		PlayerPrefs.Save ();
	}

	//⑭Event
	public bool getPPUseItem(string strItemNum){
		// Callers pass the full key, such as "UseItem5", to match the prefix that setPPUseItem
		// adds.
		return PlayerPrefs.HasKey (strItemNum);
	}

	//⑭Event
	public bool getPPUseChara(string strCharaNum){
		return PlayerPrefs.HasKey (strCharaNum);
	}

	//⑭Event
	public void setPPUseChara(int iCharaNum){
		PlayerPrefs.SetInt ("UseChara" + iCharaNum.ToString(), iCharaNum);
		PlayerPrefs.Save ();
	}

	//⑮Event
	public bool getPPEventStatus(string strEventNum){
		return PlayerPrefs.HasKey (strEventNum);
	}

	//⑮Event
	public void setPPEventStatus(int iEventNum){
		PlayerPrefs.SetInt ("Event" + iEventNum.ToString(), iEventNum);
		PlayerPrefs.Save ();
	}
		
	//⑯line機能
	//今つかまっているライン
	[HideInInspector]
	public int iNowlv = 1;
	[HideInInspector]
	public int iClearFlg;
	public int iClearStgNum;
	public int iChallengeStgNum;
	public int iReview;
	[HideInInspector]
	public int iReviewFlg;
	public int iAudioSetting;

	/// <summary>
	/// A missing key gives 0. iNowlv is a separate field that this method neither reads nor sets.
	/// </summary>
	public int getLineLv(){
		return PlayerPrefs.GetInt ("LineLv" , 0);
	}

	public void setLineLv(int iLv){
		PlayerPrefs.SetInt ("LineLv" , iLv);
		PlayerPrefs.Save ();

	}

	/// <summary>
	/// Refreshes one cached field from storage. "Review" goes into iReviewFlg, and any other name
	/// changes nothing.
	/// </summary>
	public void getPP(string strName){
		switch(strName){
		case "ClearFlg":
			iClearFlg = PlayerPrefs.GetInt (strName);
			break;
		case "ClearStgNum":
			iClearStgNum = PlayerPrefs.GetInt (strName);
			break;
		case "ChallengeStgNum":
			iChallengeStgNum = PlayerPrefs.GetInt (strName);
			break;
		case "Review":
			iReviewFlg = PlayerPrefs.GetInt (strName);
			break;
		}
	}

	/// <summary>
	/// Any key is stored, but only the four cached names also update their field, which keeps reads
	/// through the fields in step with storage.
	/// </summary>
	public void setPP(string strName , int iVal){
		PlayerPrefs.SetInt(strName , iVal);

		switch(strName){
		case "ClearFlg":
			iClearFlg = iVal;
			break;
		case "ClearStgNum":
			iClearStgNum = iVal;
			break;
		case "ChallengeStgNum":
			iChallengeStgNum = iVal;
			break;
		case "Review":
			iReviewFlg = iVal;
			break;
		}

		PlayerPrefs.Save ();
	}

	public void setPP(string strName , string strVal){
		// Stores a string under any key, and no cached field is updated for it.
		PlayerPrefs.SetString (strName, strVal);

		switch(strName){
		case "TalkJudge":			
			break;
		}

		PlayerPrefs.Save ();
	}

	//EndingをCall 
	[HideInInspector]
	public string strEndingState = string.Empty;
}
