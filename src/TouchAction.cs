/*
 * Moves the answer marker to a clicked point. On the first click the marker is found by name and
 * shown. A touch inside the answer band snaps to y 0, one below it is ignored, and one above it
 * places the marker freely and then turns off the Bg01 and Trigger colliders.
 */
using UnityEngine;

public class TouchAction : MonoBehaviour {

	private GameManager GC_GameManager;
	private GameObject goWrongCheackBg;

	// Use this for initialization
	void Start (){
		GC_GameManager = GameObject.Find( "SceneManager" ).GetComponent<GameManager>();
	}
	
	void OnClick () {
		// マーカーが置かれていない場合
		if( GC_GameManager.goMarker == null )
		{
			GC_GameManager.goMarker = GameObject.Find( "Circle" );
			GC_GameManager.goMarker.GetComponent<UISprite>().enabled = true;
		}
		
		// タッチしたときのマウスの座標はそのままだとスクリーンのピクセル値なので、ゲーム内の座標値に変換する必要がある。
		Vector2 touchPoint = UICamera.lastTouchPosition;
		// UICamera.currentCameraを基準に、xy座標を取得。
		Vector2 touchPos = UICamera.currentCamera.ScreenToWorldPoint( touchPoint );
		// 解答ライン範囲内
		if( touchPos.y<=0 && touchPos.y>=-37f )
		{
			// A touch at y -20 puts the marker at y 0 and keeps its x.
			GC_GameManager.goMarker.transform.position = new Vector3(touchPos.x,0,transform.position.z);
			return;
		}
		// 解答ライン範囲外
		else if( touchPos.y<=0 )
		{
			return;
		}
		// 角度線範囲内
		else
		{
			GC_GameManager.goMarker.transform.position = new Vector3(touchPos.x,touchPos.y,transform.position.z);
		}
		// バグ対応
		if ( goWrongCheackBg == null ){
			goWrongCheackBg = GameObject.Find( "Bg01" );
		}
		// エディタでもバグマシマシなので当たり判定を消す
		goWrongCheackBg.GetComponent<BoxCollider>().enabled = false;
		GameObject.Find( "Trigger" ).GetComponent<BoxCollider>().enabled = false;
	}
}
