/*
 * Scales the x of child BarRed from zero up to its starting width, over the seconds given to
 * SetBar. It advances only while GameManager.Move is true. Once that time is used up, it calls
 * MiseOut on the MiseKanri. SetBar must run before the first counting frame.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class Bar : MonoBehaviour
{
	private GameObject _objBar;
	private MiseKanri _miseS;
	private float _memori_up;
	private float _memori_width;
	private float _jikan_max = 0;
	private float _jikan_cnt;
	private int _nam;
	public virtual void  Awake()
	{
		_objBar = transform.Find("BarRed").gameObject;
		_memori_width = _objBar.transform.localScale.x;
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		if (GameManager.Move)
		{
			CntBar();
		}
	}
	public virtual void  SetBar(float v, GameObject obj, int nam)
	{
		_nam = nam;
		_jikan_max = v;
		// Scale added per second. Example: a width of 2 and v of 4 give 0.5 per second, so the bar
		// is full after 4 seconds.
		_memori_up = _memori_width / _jikan_max;
		_miseS = (MiseKanri) obj.GetComponent("MiseKanri");
	}
	private void  CntBar()
	{
		_jikan_cnt += Time.deltaTime;
		if (_jikan_cnt > _jikan_max)
		{
			_jikan_cnt = _jikan_max;
			_miseS.MiseOut(gameObject, _nam);
		}
		Vector3 myVec = _objBar.transform.localScale;
		myVec.x = _memori_up * _jikan_cnt;
		_objBar.transform.localScale = myVec;
	}
}
