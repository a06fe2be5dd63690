using UnityEngine;

/// <summary>
/// One entry of the zukan: a level of the village, locked above DateManger.Level.
/// </summary>
[System.SerializableAttribute()]
public class ZukanSmall : MonoBehaviour
{
	private int _level;
	public virtual void  ZukanSet(int level)
	{
		_level = level;
		UILabel label = (UILabel) GetComponent("UILabel");
		label.text = lockChk() ? "？？？" : "Lv" + level;
	}
	private bool  lockChk()
	{
		return _level > DateManger.Level;
	}
	/// <summary>
	/// Shows this entry large on the zukan: its name on the big label and its village frame.
	/// </summary>
	public virtual void  BtnZukanUP()
	{
		if (lockChk())
		{
			return;
		}
		Transform zukan = transform.parent;
		UILabel bigLabel = (UILabel) zukan.Find("ZukanLabel").GetComponent("UILabel");
		bigLabel.text = DateManger.TimeidoName[_level];
		MovieClipBehaviour mura = (MovieClipBehaviour) zukan.Find("ZukanMura").GetComponent(typeof(MovieClipBehaviour));
		mura.movieClip.gotoAndStop(_level);
	}
}
