/*
 * Start fetches the MovieClipBehaviour component by name into a local. Update and Main are empty.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class uniSWF : MonoBehaviour
{
	public virtual void  Start()
	{
		Component movie = GetComponent("MovieClipBehaviour");
	}

	public virtual void  Update()
	{
	}
	public virtual void  Main()
	{
	}
}
