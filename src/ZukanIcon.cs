/*
 * Hides zukan1 in Start and keeps its Zukan1. BTN_zukanON shows it again and calls BoxChk(true),
 * the reverse of Zukan1.BTN_exit.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class ZukanIcon : MonoBehaviour
{
	public GameObject zukan1;
	private Zukan1 _zukanS;
	public virtual void  Start()
	{
		zukan1.SetActive(false);
		_zukanS = (Zukan1) zukan1.GetComponent("Zukan1");
	}
	public virtual void  Update()
	{
	}
	public virtual void  BTN_zukanON()
	{
		//NGUIのBTN_zukan
		zukan1.SetActive(true);
		_zukanS.BoxChk(true);
	}
}
