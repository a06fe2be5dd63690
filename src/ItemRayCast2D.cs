/*
 * Each frame in which the first touch is in Began, Moved or Ended, finds the 2D collider under the
 * pointer. It hands that collider's object to HouchiPut.ItemHit on this object, which removes it
 * only if it is a placed item.
 */
using UnityEngine;

[System.SerializableAttribute()]
[RequireComponent(typeof(HouchiPut))]
public class ItemRayCast2D : MonoBehaviour
{
	private HouchiPut _houchiPutS;
	public virtual void  Start()
	{
		_houchiPutS = (HouchiPut) GetComponent(typeof(HouchiPut));
	}
	public virtual void  Update()
	{
		if (Input.touchCount == 0)
		{
			return;
		}
		if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
			RayHit();
		}
		if (Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			RayHit();
		}
		if (Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			RayHit();
		}
	}
	private void  RayHit()
	{
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Collider2D collision = Physics2D.OverlapPoint(mousePos);
		if (collision)
		{
			// OverlapPoint only gates whether anything is under the point. The object passed on
			// comes from the downward raycast from that same point.
			RaycastHit2D HIT = Physics2D.Raycast(mousePos, -(Vector2.up));
			if (HIT)
			{
				//図形をクリックしたらItemの処理を行う
				_houchiPutS.ItemHit(HIT.collider.gameObject);
			}
		}
	}
	public virtual void  Main()
	{
	}
}
