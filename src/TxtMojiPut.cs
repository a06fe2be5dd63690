/*
 * Types text into the UILabel on LabelOBJ, one more character each _byo milliseconds after
 * MojiSet. It uses real time, so time scale does not affect it. With auto off, a click on a
 * collider whose object shares this object's name sets the delay to 0 while typing; after typing,
 * the click calls mojiEnd.
 */
using UnityEngine;
using System;

[System.SerializableAttribute()]
public class TxtMojiPut : MonoBehaviour
{
	public GameObject LabelOBJ;
	private string _m_textStr;
	private int _m_textPos;
	private int _m_curTim;
	private UILabel _label;
	private int _byo;
	private bool _textStart;
	private bool _auto;
	public virtual void  Start()
	{
		_label = LabelOBJ.GetComponent("UILabel") as UILabel;
	}
	public virtual void  Update()
	{
		mojiPut();
		mojiTap();
	}
	/*
	moji: 表示したいテキストを指定
	byo: 次の文字が表示されるまでのミリ秒を指定
	auto: 表示し終わったら自動で終了するか
*/
	public virtual void  MojiSet(string moji, int byo, bool auto)
	{
		_m_textStr = moji;
		_byo = byo;
		_auto = auto;
		_label.text = string.Empty;
		_m_textPos = 0;
		_m_curTim = 0;
		_textStart = true;
	}

	private void  mojiPut()
	{
		if (_textStart)
		{
			// Milliseconds since startup, truncated to int.
			int m_nowTim = (int) (Time.realtimeSinceStartup * 1000.0F);
			// _m_curTim starts at 0, so the first step runs at once and shows the empty string.
			if (m_nowTim - _m_curTim >= _byo)
			{
				_m_curTim = m_nowTim;
				// Using <= lets the step at pos == Length show the whole string. The following
				// step ends typing, so a 3-character text takes 5 steps.
				if (_m_textPos <= _m_textStr.Length)
				{
					//切り出し開始位置は0に固定させておく。m_textPosが0で切り出し文字列は""にする。
					string strBuf = _m_textStr.Substring(0, _m_textPos);
					if (_label != null)
						_label.text = strBuf;
					_m_textPos++;
				} else
				{
					_textStart = false;
					if (_auto)
						mojiEnd();
				}
			}
		}
	}
	
	/*クリックすると終了する*/
	private void  mojiTap()
	{
		if (!_auto)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Collider2D collision = Physics2D.OverlapPoint(mousePos);
				if (collision)
				{
					RaycastHit2D HIT = Physics2D.Raycast(mousePos, -(Vector2.up));
					//thisの存在しているオブジェクトにしか反応しない
					if (HIT && HIT.collider.gameObject.name == gameObject.name)
					{
						if (_textStart)
							_byo = 0; else
							mojiEnd();
					}
				}
			}
		}
	}
	
	/*
-------------------------------------------
	テキスト表示の終了処理
-------------------------------------------
*/
	private void  mojiEnd()
	{
	}
}
