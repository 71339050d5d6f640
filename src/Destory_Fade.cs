/*
 * Destroys the given object, then unloads assets no longer referenced.
 */
using UnityEngine;

public class Destory_Fade : MonoBehaviour
{
	public void setDestory_Fade(GameObject t)
	{
		Destroy(t);
		t = null;
		Resources.UnloadUnusedAssets();
	}
}
