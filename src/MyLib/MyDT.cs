/*
 * Holds only an enum naming the objects a button can target.
 */
using UnityEngine;

namespace MyLib
{
	public class MyDT : MonoBehaviour //MyDT Data Table
	{
		[System.SerializableAttribute]
		public enum EnumBtnTarget
		{
			AppManager,
			SceneManager,
			SocialManager,
			Other,
			Self,
			Parrent,
			BgScript
		}
	}
}
