using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// The button that MyMethod.setBm makes: on OnClick it sends strMethod with strArrArg to the object
	/// that eTarget names.
	/// </summary>
	public class MyButton : MonoBehaviour
	{
		public string strMethod;
		public MyDT.EnumBtnTarget eTarget;
		public string[] strArrArg;
		public bool bSound;

		void OnClick()
		{
			if (bSound) {
				AudioManager.instance._Play("button");
			}
			GameObject goTarget;
			switch (eTarget) {
			case MyDT.EnumBtnTarget.Self:
				goTarget = gameObject;
				break;
			case MyDT.EnumBtnTarget.Parrent:
				goTarget = transform.parent.gameObject;
				break;
			default:
				// The managers and SceneManager are found by their object names.
				goTarget = GameObject.Find(eTarget.ToString());
				break;
			}
			goTarget.SendMessage(strMethod, strArrArg);
		}
	}
}
