/*
 * Builds one zukan entry per level, 1 to DateManger.TimeidoMax, from the ZukanSmall prefab, as
 * children laid out on a three-by-three grid per page. haiti_set_page then shows only the first
 * page, so haiti_set must run before it. BoxChk turns the scene's ItemRayCast2D off while the
 * zukan is open.
 */
using UnityEngine;

/// <summary>
/// Base of the zukan, the book of the village's levels: lays out an entry per level.
/// </summary>
[System.SerializableAttribute()]
public class ZukanManager : MonoBehaviour
{
	protected bool _loadCheck;
	private int _pageMax = 9;
	private UnityScript.Lang.Array _zukanAll = new UnityScript.Lang.Array();
	public virtual void  Update()
	{
	}
	protected virtual void  dateSave()
	{
	}
	public virtual void  BTN_exit()
	{
	}
	//NGUIの選択
	public virtual void  OnSelect(bool input)
	{
	}
	/// <summary>
	///	 レベル1から最大まで並べる
	/// </summary>
	protected void  haiti_set()
	{
		GameObject pre = (GameObject) Resources.Load("Prefabs/ZukanSmall");
		for (int i = 1; i <= DateManger.TimeidoMax; i++)
		{
			GameObject obj = (GameObject) Instantiate(pre);
			obj.name = "ZukanSmall" + i;
			obj.transform.parent = transform;
			// The slot within its page: level 10 gives n = 0, the first slot of the second page.
			int n = (i - 1) % _pageMax;
			// Column n % 3 and row n / 3 (integer division), 1.6 apart; level 5 gives n = 4, at x
			// = 0, y = 0, the grid's centre.
			obj.transform.localPosition = new Vector3(-1.6f + n % 3 * 1.6f, 1.6f - n / 3 * 1.6f, -0.1f);
			ZukanSmall smallS = (ZukanSmall) obj.GetComponent("ZukanSmall");
			smallS.ZukanSet(i);
			_zukanAll.push(obj);
		}
	}
	/// <summary>
	///	 1ページ目だけ表示
	/// </summary>
	protected void  haiti_set_page()
	{
		for (int i = 0; i < _zukanAll.length; i++)
		{
			GameObject obj = (GameObject) _zukanAll[i];
			// Only list indices 0 to 8 stay active.
			obj.SetActive(i < _pageMax);
		}
	}
	/// <summary>
	///	 図鑑を開いている間，箱のItemはタップできない
	/// </summary>
	public virtual void  BoxChk(bool open)
	{
		ItemRayCast2D rayS = (ItemRayCast2D) FindObjectOfType(typeof(ItemRayCast2D));
		// With no ItemRayCast2D in the scene, the call does nothing.
		if (rayS != null)
		{
			rayS.enabled = !open;
		}
	}
}
