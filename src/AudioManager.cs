using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Persistent sound controller reached through instance: one AudioSource a registered name, its
/// clip loaded from Resources/Sound. A name that was never registered plays nothing.
/// </summary>
public class AudioManager : MonoBehaviour {

	private Dictionary<string, AudioSource> dicSound = new Dictionary<string, AudioSource>();

	// Instance
	static AudioManager AudioManagerInstance = null;
	public static AudioManager instance {
		get {
			return AudioManagerInstance;
		}
	}
	void Awake () {
		if (AudioManagerInstance != null) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		AudioManagerInstance = this;
	}

	/// <summary>
	/// 音の登録
	/// </summary>
	public void _SetData(string strName, enumSoundType eType){
		_SetData (strName, eType, false, 1.0f, false);
	}
	// bPlay: 登録と同時に鳴らす, fVolume: 音量, bLoop: ループ再生
	public void _SetData(string strName, enumSoundType eType, bool bPlay, float fVolume, bool bLoop){
		AudioSource asSound;
		if (!dicSound.TryGetValue (strName, out asSound)) {
			asSound = gameObject.AddComponent<AudioSource> ();
			asSound.clip = Resources.Load ("Sound/" + strName) as AudioClip;
			dicSound [strName] = asSound;
		}
		asSound.volume = fVolume;
		asSound.loop = bLoop;
		if (bPlay) {
			asSound.Play ();
		}
	}

	public void _Play(string strName){
		AudioSource asSound;
		if (dicSound.TryGetValue (strName, out asSound)) {
			asSound.Play ();
		}
	}

	/// <summary>
	/// fTime秒かけてフェードアウトし、停止する
	/// </summary>
	public void _StopEffect(string strName, float fTime){
		AudioSource asSound;
		if (dicSound.TryGetValue (strName, out asSound)) {
			StartCoroutine (scFadeOut (asSound, fTime));
		}
	}

	IEnumerator scFadeOut(AudioSource asSound, float fTime){
		float fStartVolume = asSound.volume;
		float fStartTime = Time.time;
		while (Time.time < fStartTime + fTime) {
			asSound.volume = fStartVolume * (1.0f - (Time.time - fStartTime) / fTime);
			yield return null;
		}
		asSound.volume = 0.0f;
		asSound.Stop ();
	}

	/// <summary>
	/// 登録した音を全て破棄
	/// </summary>
	public void _ALLSoundDestroy(){
		foreach (AudioSource asSound in dicSound.Values) {
			Destroy (asSound);
		}
		dicSound.Clear ();
	}
}
