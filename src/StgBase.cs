using UnityEngine;

/// <summary>
/// The stage's state on "SceneManager"; bDead is set when the character falls.
/// </summary>
public class StgBase : MonoBehaviour {
	[HideInInspector] public bool bDead;
}
