/*
 * Counts down from a start time set by DateManger.Level and shows it as mm:ss on this object's
 * UILabel. When it reaches zero, it calls PutEnd once on the CharPut of the object named Script.
 * Counting pauses while GameManager.Move is false.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class TimerCnt : MonoBehaviour
{
	private bool _timeMove = false;
	
	private UILabel label;
	private float _startTime;
	private float _timer = 0;
	private CharPut _putS;
	
	public virtual void  Start()
	{
		
		// Level 1 gives 30, levels 2 to 5 and anything below 1 give 60, and higher levels give 90.
		if (DateManger.Level == 1)
			_startTime = 30.0f; else if (DateManger.Level <= 5)
			_startTime = 60.0f; else
			_startTime = 90.0f;
		
		_timeMove = true;
		
		_putS = (CharPut) GameObject.Find("Script").GetComponent("CharPut");
		label = (UILabel) GetComponent("UILabel");
		
		_timer = _startTime;
		
		hyouji();
	}
	
	
	public virtual void  Update()
	{
		if (GameManager.Move&&_timeMove)
		{
			timeCnt();
		}
	}
	
	private void  timeCnt()
	{
		_timer -= Time.deltaTime;
		if (_timer <= 0)
		{
			_timer = 0;
			_timeMove = false;
			timeEnd();
		}
		hyouji();
	}
	
	private void  hyouji()
	{
		// Example: 75.4 seconds shows as 01:15.
		label.text = string.Format("{0:00}:{1:00}", System.Math.Floor(_timer / 60), System.Math.Floor(_timer % 60));
	}
	
	private void  timeEnd()
	{
		_putS.PutEnd();
	}
}
