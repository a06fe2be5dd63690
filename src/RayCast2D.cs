/*
 * While GameManager.Move is true, a first touch that has just begun is mapped to the collider
 * under the pointer and routed to CharTap on this object. A character with Ugoki 1 or 4 is tapped
 * as a character, Ugoki 3 calls OkaneEnd, and anything else becomes a TapRayGo point.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class RayCast2D : MonoBehaviour
{
	private CharTap _charTapS;
	public virtual void  Start()
	{
		_charTapS = (CharTap) GetComponent("CharTap");
	}
	public virtual void  Update()
	{
		if (GameManager.Move)
		{
			if (Input.touchCount == 0)
			{
				return;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				RayHit();
			}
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
				GameObject obj = HIT.collider.gameObject;
				
				// Objects without CharMove and characters in other Ugoki states both fall to
				// TapRayGo with the world point.
				CharMove charMove = (CharMove) obj.GetComponent("CharMove");
				if (charMove != null)
				{
					//OBJがキャラの場合と、もしかしたらもうすでにタップしているかの判別
					int tmpUgoki = charMove.Ugoki;
					if ((tmpUgoki == 1)||(tmpUgoki == 4))
					{
						_charTapS.TapRayChar(HIT.collider.gameObject);
					}
					else if (tmpUgoki == 3)
					{
						//お金はじいた処理
						charMove.OkaneEnd();
					}
					else
					{
						_charTapS.TapRayGo(mousePos);
					}
				}
				else
				{
					_charTapS.TapRayGo(mousePos);
				}
			}
		}
	}
}
