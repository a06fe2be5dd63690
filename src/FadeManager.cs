using UnityEngine;
using System.Collections;

/// <summary>
/// Fades out over interval seconds, then loads the scene.
/// </summary>
[System.SerializableAttribute()]
public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
	private float _fadeAlpha = 0;
	public virtual void  LoadLevel(string scene, float interval)
	{
		StartCoroutine(transScene(scene, interval));
	}
	private IEnumerator transScene(string scene, float interval)
	{
		// 暗くする
		float time = 0;
		_fadeAlpha = 0;
		while (_fadeAlpha < 1f)
		{
			yield return null;
			time += Time.deltaTime;
			_fadeAlpha = time / interval;
		}
		Application.LoadLevel(scene);
	}
}
