/*
 * btn1 and btn2 ask the FadeManager singleton to load the NguiTest and NguiZukan scenes, each with
 * an argument of 1f. The other methods are empty.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class btn : MonoBehaviour
{
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  btn1()
	{
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("NguiTest", 1f);
	}
	public virtual void  btn2()
	{
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("NguiZukan", 1f);
	}
	public virtual void  Main()
	{
	}
}
