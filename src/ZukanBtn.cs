/*
 * When input is true, calls BtnZukanUP on the parent's ZukanSmall; when false, it does nothing.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class ZukanBtn : ZukanManager
{
	public override void  OnSelect(bool input)
	{
		if (input)
		{
			GameObject listOBJ = transform.parent.gameObject;
			ZukanSmall zukanS = (ZukanSmall) listOBJ.GetComponent("ZukanSmall");
			zukanS.BtnZukanUP();
		}
	}
}
