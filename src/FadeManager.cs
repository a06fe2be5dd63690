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
		while (time <= interval)
		{
			_fadeAlpha = time / interval;
			time += Time.deltaTime;
			yield return null;
		}
		Application.LoadLevel(scene);
	}
}
