/*
 * An empty component; Start, Update and Main do nothing and it holds no state.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class Item : MonoBehaviour
{
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  Main()
	{
	}
}
