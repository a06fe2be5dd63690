/*
 * Each frame in which the first touch is in Began, Moved or Ended, sends RayHit to the object of
 * the 2D collider under the pointer. A drag therefore repeats it every frame. DontRequireReceiver
 * lets colliders without RayHit be hit silently.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class RayCast2DTitle : MonoBehaviour
{
	public virtual void  Start()
	{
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
			RaycastHit2D HIT = Physics2D.Raycast(mousePos, -(Vector2.up));
			if (HIT)
			{
				//NGUIボタンを押した時と同じ
				HIT.collider.gameObject.SendMessage("RayHit", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
