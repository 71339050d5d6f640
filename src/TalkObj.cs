/*
 * Holds references to the parts of a talk window: its parent, window and tap marker, a full-body
 * label and sprites, a face-icon label and sprites, and the speaker text. Each GameObject is
 * paired with its UILabel or UISprite.
 */
using UnityEngine;
using MyLib;

public class TalkObj
{
	public GameObject goParrent;
	public GameObject goWindow;
	public GameObject goTap;

	public GameObject goFullLabel;
	public UILabel uilFullLabel;

	public GameObject goFullBodyBase;
	public UISprite uisFullBodyBase;
	public GameObject goFullBodyFace;
	public UISprite uisFullBodyFace;

	public GameObject goFaceLabel;
	public UILabel uilFaceLabel;

	public GameObject goFaceIconBase;
	public UISprite uisFaceIconBase;
	public GameObject goFaceIconFace;
	public UISprite uisFaceIconFace;

	public GameObject goTalkCharaText;
	public UILabel uilTalkCharaText;

	/// <summary>
	/// A plain class, not a component, so callers fill these references after construction.
	/// </summary>
	public TalkObj()
	{
		goParrent		= null;
		goWindow		= null;
		goTap			= null;
		goFullLabel		= null;
		uilFullLabel	= null;
		goFullBodyBase	= null;
		goFullBodyFace	= null;
		goFaceLabel		= null;
		uilFaceLabel	= null;
		goFaceIconBase	= null;
		goFaceIconFace	= null;
		goTalkCharaText	= null;
		uisFullBodyBase	= null;
		uisFullBodyFace	= null;
		uisFaceIconBase	= null;
		uisFaceIconFace	= null;
	}
}
