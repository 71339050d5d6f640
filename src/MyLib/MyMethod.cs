/*
 * Static helpers that other scripts use to set objects up: making an object a button that sends a
 * named method to a target, cloning a prefab from Resources, and placing an object under a parent
 * with its local scale and position.
 */
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// Shared helpers: button set-up, prefab instantiation and placement.
	/// </summary>
	public class MyMethod : MonoBehaviour
	{
		// goObjをボタンにする：OnClickでeTargetのオブジェクトへstrMethodをstrArrArg付きで送る
		public static void setBm(ref GameObject goObj, string strMethod, MyDT.EnumBtnTarget eTarget, string[] strArrArg, bool bSound)
		{
			MyButton mbObj = goObj.GetComponent<MyButton>();
			// An existing MyButton is reused, so a second call overwrites its settings instead of
			// adding another button.
			if (mbObj == null) {
				mbObj = goObj.AddComponent<MyButton>();
			}
			mbObj.strMethod = strMethod;
			mbObj.eTarget = eTarget;
			mbObj.strArrArg = strArrArg;
			mbObj.bSound = bSound;
		}

		// Resources内のプレハブを生成
		public static GameObject setInstantiate(string strPath)
		{
			return (GameObject)Instantiate(Resources.Load(strPath));
		}

		public static void setParrent(ref GameObject goObj, ref GameObject goParrent)
		{
			goObj.transform.parent = goParrent.transform;
		}

		public static void setParrent(ref GameObject goObj, ref GameObject goParrent, Vector3 vScale, Vector3 vPosition)
		{
			// The parent is set first, so the scale and position that follow are local to the new
			// parent.
			setParrent(ref goObj, ref goParrent);
			setLocalScale(ref goObj, vScale);
			setLocalPosition(ref goObj, vPosition);
		}

		public static void setLocalPosition(ref GameObject goObj, Vector3 vPosition)
		{
			goObj.transform.localPosition = vPosition;
		}

		public static void setLocalScale(ref GameObject goObj, Vector3 vScale)
		{
			goObj.transform.localScale = vScale;
		}
	}
}
