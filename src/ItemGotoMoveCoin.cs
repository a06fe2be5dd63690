/*
 * Moves this object toward a fixed point in its parent's space at 6 units per second. On arrival
 * within 0.01, it clears the target, sends PaticleEnd with its own name to the parent, and
 * destroys itself.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class ItemGotoMoveCoin : MonoBehaviour
{
	private Vector3 target = new Vector3(-2.82f, 3.53f, 1.0f);
	private float speed = 6.0f;
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		mymove();
	}
	
	private void  mymove()
	{
		// A zero target halts movement, so the arrival branch runs once. When spawned by
		// ParticleManager, the name is Coin(Clone), which PaticleEnd matches.
		if (target != Vector3.zero)
		{
			//指定値に向かって
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
			//ターゲットとの距離算出
			float distance = Vector3.Distance(transform.localPosition, target);
			if (distance < 0.01f)
			{
				//距離が0.01未満なら目標リセット
				target = Vector3.zero;
				//パーティクルの終了
				// The parent must receive PaticleEnd, otherwise SendMessage logs an error.
				transform.parent.gameObject.SendMessage("PaticleEnd",gameObject.name);
				
				//自身の消滅
				Destroy(gameObject);
			}
		}
	}
}
