/*
 * Each frame, moves the local position toward _target at _speed units per second and clears the
 * target once within 0.01. A zero _target means no movement, so the origin itself can't serve as a
 * goal.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class GotoMove : MonoBehaviour
{
	private Vector2 _target = Vector2.zero;
	private float _speed = 1.0f;
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		mymove();
	}
	
	private void  mymove()
	{
		if (_target != Vector2.zero)
		{
			//指定値に向かって
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _speed * Time.deltaTime);
			//ターゲットとの距離算出
			float distance = Vector2.Distance(transform.localPosition, _target);
			if (distance < 0.01f)
			{
				//距離が0.01未満なら目標リセット
				_target = Vector2.zero;
				Debug.Log(_target);
			}
		}
	}
}
