using UnityEngine;

/// <summary>
/// BGM is looped on one source; sound effects play once over it on another. Clips load from "Sound/" + name.
/// </summary>
[System.SerializableAttribute()]
public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
	private AudioSource _bgmSource;
	private AudioSource _seSource;
	public virtual void  Awake()
	{
		_bgmSource = gameObject.AddComponent<AudioSource>();
		_bgmSource.loop = true;
		_seSource = gameObject.AddComponent<AudioSource>();
	}
	public virtual void  PlayBGM(string name)
	{
		_bgmSource.clip = (AudioClip) Resources.Load("Sound/" + name);
		_bgmSource.Play();
	}
	public virtual void  StopBGM()
	{
		_bgmSource.Stop();
	}
	public virtual void  PlaySE(string name)
	{
		_seSource.PlayOneShot((AudioClip) Resources.Load("Sound/" + name));
	}
}
