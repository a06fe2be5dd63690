/*
 * Plays bgm5 and, on the first left click, loads Title with a 0.5 fade; clearing _move stops later
 * clicks from loading it again.
 */
using System;

[Serializable]
public class Endroll : UnityEngine.MonoBehaviour
{
	private bool _move;

	public Endroll()
	{
		this._move = true;
	}

	public virtual void Start()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm5");
	}

	public new virtual void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0) && this._move)
		{
			this._move = false;
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 0.5f);
		}
	}

	public virtual void Main()
	{
	}
}
