/*
 * Loads five prefabs from Resources in Start. ParticleSet, run as a coroutine, spawns cnt copies
 * of the chosen prefab as children at a given local x and y, one every 0.1 seconds. Spawned items
 * call back through PaticleEnd with their clone name, which replays a MovieClipBehaviour on
 * TopMoney or TopTimeido from frame 2.
 */
using UnityEngine;
using System.Collections;

[System.SerializableAttribute()]
public class ParticleManager : MonoBehaviour
{
	[HideInInspector()]
	public GameObject particlePre1;
	[HideInInspector()]
	public GameObject particlePre2;
	[HideInInspector()]
	public GameObject particlePre3;
	[HideInInspector()]
	public GameObject particlePre4;
	[HideInInspector()]
	public GameObject particlePre5;
	private int _nam;
	/// <summary>
	/// _zaZ is shared by all calls. If two ParticleSet coroutines overlap, later spawns of the
	/// first call use the depth set by the second.
	/// </summary>
	private float _zaZ = 0;
	public virtual void  Start()
	{
		particlePre1 = (GameObject) Resources.Load("Prefabs/Char/Coin");
		particlePre2 = (GameObject) Resources.Load("Prefabs/Char/Good");
		particlePre3 = (GameObject) Resources.Load("Prefabs/Char/TitleCoin");
		particlePre4 = (GameObject) Resources.Load("Prefabs/Char/TitleTairyoku");
		particlePre5 = (GameObject) Resources.Load("Prefabs/Char/Bad");
	}
	
	public virtual void  Update()
	{
	}
	public virtual IEnumerator ParticleSet(int nam, Vector2 setXY, int cnt)
	{
		//ここでどのパーティクルか選ぶ
		_nam = nam;
		GameObject pre = null;
		// A nam of 1, 2 or 5 spawns at z 1, and 3 or 4 at z 0.4. Any other value leaves pre null
		// and _zaZ at its previous value.
		switch (nam)
		{
			case 1:
				pre = particlePre1;
				_zaZ = 1;
				break;
			case 2:
				pre = particlePre2;
				_zaZ = 1;
				break;
			case 3:
				pre = particlePre3;
				_zaZ = 0.4f;
				break;
			case 4:
				pre = particlePre4;
				_zaZ = 0.4f;
				break;
			case 5:
				pre = particlePre5;
				_zaZ = 1;
				break;
			default:
				break;
		}
		
		// Example: cnt 3 spawns at 0, 0.1 and 0.2 seconds. The method must be started with
		// StartCoroutine, or none of its body runs.
		for (int i = 0; i < cnt; i++)
		{
			//wait
			prePut(pre, setXY);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	
	private void  prePut(GameObject pre, Vector2 setXY)
	{
		var particleObj = (GameObject) Object.Instantiate(pre);
		// Parenting first makes the local position below relative to this manager. This manager
		// also becomes the parent that the movers message.
		particleObj.transform.parent = transform;
		
		particleObj.transform.localPosition = new Vector3(setXY.x, setXY.y, _zaZ);
	}
	
	//Item
	public virtual void  PaticleEnd(string name)
	{	
		MovieClipBehaviour movie = null;
		// Names follow Unity's clone naming. Good and Bad both replay TopTimeido.
		switch (name)
		{
			case "Coin(Clone)":
				movie = (MovieClipBehaviour) GameObject.Find("TopMoney").GetComponent(typeof(MovieClipBehaviour));
				movie.movieClip.gotoAndPlay(2);
				break;
			case "Good(Clone)":
				movie = (MovieClipBehaviour) GameObject.Find("TopTimeido").GetComponent(typeof(MovieClipBehaviour));
				movie.movieClip.gotoAndPlay(2);
				break;
			case "Bad(Clone)":
				movie = (MovieClipBehaviour) GameObject.Find("TopTimeido").GetComponent(typeof(MovieClipBehaviour));
				movie.movieClip.gotoAndPlay(2);
				break;
			default:
				break;
		}
	}
}
