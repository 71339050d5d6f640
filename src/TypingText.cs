/*
 * Reveals strMessageText into the GameManager's talk label one character every fIntervalQ seconds,
 * driven from Update, with '@' turned into a line break. While a speed flag or bStgEnd is set, the
 * tap prompt is hidden. When the text runs out, a set speed flag shows the prompt again. The text,
 * counters and speed flags are then reset so a new message can be given.
 */
using UnityEngine;

public class TypingText : MonoBehaviour {
	private float fSumTimeQ;
	public float fIntervalQ;
	private int iTextQLen;
	public string strMessageText;
	public string strViewText;
	public bool bAnimeStart;
	public bool bAnimeStatus;
	public bool bAnimeStatusFirstLoad = true;
	public bool bLowSpeed;
	public bool bHighSpeed;
	public bool bNormalSpeed;
	public bool bStgEnd;

	private GameManager GC_GameManager;

	// Use this for initialization
	void Start(){
		GC_GameManager = GameObject.Find ("SceneManager").GetComponent<GameManager> ();
	}

	void Update ()
	{
		textshow ();
	}

	public void textshow ()
	{
		// 空白なら何もしない
		if( strMessageText==string.Empty ) return;
		bAnimeStart = true;
		// No time builds up while the talk object has no parent.
		if ( GC_GameManager.C_TalkObj.goParrent == null ) return; 
		fSumTimeQ += Time.deltaTime;

		// メッセージ送りボタンを表示/非表示
		if(bLowSpeed || bHighSpeed || bNormalSpeed || bStgEnd ) {
			GC_GameManager.C_TalkObj.goTap.SetActive( false );
		}
		else if( GC_GameManager.C_TalkObj.goTap.activeSelf==false ) {
			GC_GameManager.C_TalkObj.goTap.SetActive( true );
		}
		// 指定間隔経過で1文字加算
		if ( bAnimeStart && fIntervalQ < fSumTimeQ) {
			if ( strMessageText.Length > iTextQLen ) {
				if ( strMessageText.Substring(iTextQLen,1)=="@" ) {
					strViewText += "\n";
				} else {
					strViewText += strMessageText.Substring(iTextQLen,1);
				}
				GC_GameManager.C_TalkObj.uilFullLabel.text = ( strViewText );
				iTextQLen++;
				// The timer restarts after each character, so at most one character appears per
				// frame, however small fIntervalQ is.
				fSumTimeQ = 0.0f;
				bAnimeStatus = true;
			} else {
				if ( bLowSpeed || bHighSpeed || bNormalSpeed ) {
					GC_GameManager.C_TalkObj.goTap.SetActive( true );
				}
				GC_GameManager.C_TalkObj.uilFullLabel.height = -38;
				strMessageText = string.Empty;
				strViewText = string.Empty;
				iTextQLen = 0;
				bAnimeStatus = false;
				bAnimeStatusFirstLoad = false;
				bLowSpeed = false;
				bHighSpeed = false;
				bNormalSpeed = false;
			}
		}
	}
}
