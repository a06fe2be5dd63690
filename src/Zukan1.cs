/*
 * Once DateManger.LoadCheck turns true, runs haiti_set and then haiti_set_page a single time. Exit
 * calls BoxChk(false) and then hides the object.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class Zukan1 : ZukanManager
{
	public override void  Update()
	{
		if (!_loadCheck && DateManger.LoadCheck)
		{
			_loadCheck = true;
			haiti_set();
			haiti_set_page();
		}
	}
	protected override void  dateSave()
	{
		DateManger.Data_save();
	}
	public override void  BTN_exit()
	{
		BoxChk(false);
		gameObject.SetActive(false);
	}
}
