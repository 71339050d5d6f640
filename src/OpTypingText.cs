using UnityEngine;

/// <summary>
/// The opening's twin of TypingText: reveals strMessageText one character per fIntervalQ seconds
/// into Opening.uilOpText ('@' becomes a line break) and shows Opening.goTap while a message is there.
/// </summary>
public class OpTypingText : MonoBehaviour {
	private float fSumTimeQ;
	public float fIntervalQ;
	private int iTextQLen;
	public string strMessageText;
	private string strViewText = string.Empty;
	public bool bAnimeStatus;

	private Opening GC_Opening;

	// Use this for initialization
	void Start(){
		GC_Opening = GameObject.Find ("SceneManager").GetComponent<Opening> ();
	}

	void Update ()
	{
		// 空白なら何もしない
		if( strMessageText==string.Empty ) return;
		fSumTimeQ += Time.deltaTime;

		// メッセージ送りボタンを表示
		if( GC_Opening.goTap.activeSelf==false ) {
			GC_Opening.goTap.SetActive( true );
		}
		// 指定間隔経過で1文字加算
		if ( fIntervalQ < fSumTimeQ ) {
			if ( strMessageText.Length > iTextQLen ) {
				strViewText += strMessageText[iTextQLen]=='@' ? '\n' : strMessageText[iTextQLen];
				GC_Opening.uilOpText.text = strViewText;
				iTextQLen++;
				fSumTimeQ = 0.0f;
				bAnimeStatus = true;
			} else {
				strMessageText = string.Empty;
				strViewText = string.Empty;
				iTextQLen = 0;
				bAnimeStatus = false;
			}
		}
	}
}
