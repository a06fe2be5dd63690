using UnityEngine;

/// <summary>
/// The customer's balloon (child "Hukidashi") and body frames.
/// </summary>
[System.SerializableAttribute()]
public class CharHukidashi : MonoBehaviour
{
	private MovieClipBehaviour _hukidashiS;
	private MovieClipBehaviour _charS;
	public virtual void  Awake()
	{
		_hukidashiS = (MovieClipBehaviour) transform.Find("Hukidashi").GetComponent(typeof(MovieClipBehaviour));
		_charS = (MovieClipBehaviour) GetComponent(typeof(MovieClipBehaviour));
	}
	/// <summary>
	///	 ふきだしのフレーム
	/// </summary>
	public virtual void  HukidashiSet(int n)
	{
		_hukidashiS.movieClip.gotoAndStop(n);
	}
	/// <summary>
	///	 キャラのフレーム（CharMove.anime から）
	/// </summary>
	public virtual void  AnimeSet(int n)
	{
		_charS.movieClip.gotoAndStop(n);
	}
}
