/*
 * Each frame sets z from y as 1 + (y + 5) × 0.01. For example, y = -5 gives 1 and y = 0 gives
 * 1.05, so lower objects get smaller z.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class Kasanari : MonoBehaviour
{
	private float _kisoZ = 1;
	private float _haba = 0.01F;
	private float _bigY = 5;
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		changeZ();
	}
	private void  changeZ()
	{
		Vector3 myPos = transform.position;
		myPos.z = _kisoZ + (transform.position.y + _bigY) * _haba;
		transform.position = myPos;
	}
}
