/*
 * Every few seconds, spawns itemPrefab1 copies at random points in a 6 by 6 square under this
 * object, up to _itemMax. Four parallel arrays (kind, x, y, object) are kept in step. Each change
 * saves the arrays and the current time to PlayerPrefs. On Start, saved items are rebuilt, then
 * one item is added for each full _keikaTimeMax seconds that passed since the last save. ItemHit
 * removes a tapped item from all four arrays and saves again.
 */
using UnityEngine;
using System;

[System.SerializableAttribute()]
public class HouchiPut : MonoBehaviour
{
	public GameObject itemPrefab1;
	private int _itemMax = 30;
	/// <summary>
	/// Spawn period in seconds, shared by the live timer in itemHouchiSet and the catch-up in
	/// itemLoadKeikaSet.
	/// </summary>
	private int _keikaTimeMax = 5;
	private float _keikaTimeCnt;
	/// <summary>
	/// Entry i of every array describes the same item, so any add or remove must touch all four to
	/// keep the indexes aligned.
	/// </summary>
	private UnityScript.Lang.Array _itemNumber = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array _itemX = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array _itemY = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array _itemObj = new UnityScript.Lang.Array();
	public virtual void  Start()
	{
		dateTimeLoad();
	}
	public virtual void  Update()
	{
		itemHouchiSet();
	}
	private void  itemNewPut()
	{
		float myX = UnityEngine.Random.Range(-3f, 3.0f);
		float myY = UnityEngine.Random.Range(-3f, 3.0f);
		int myNumber = 1;
		
		//個数
		_itemNumber.push(myNumber);
		//X
		_itemX.push(myX);
		//Y
		_itemY.push(myY);
		itemPut(myNumber, myX, myY);
	}
	//放置する処理
	private void  itemPut(int pre, float zX, float zY)
	{
		GameObject obj = null;
		switch (pre)
		{
			case 1:
				obj = this.itemPrefab1;
				break;
			case 2:
				break;
		}
		// The world position is set before parenting. Assigning transform.parent keeps that world
		// spot.
		GameObject myObj = (GameObject) UnityEngine.Object.Instantiate(obj, new Vector3(zX, zY, 1.0f), Quaternion.identity);
		myObj.transform.parent = gameObject.transform;
		
		_itemObj.push(myObj);
		
		//セーブ
		dateSave();
	}
	
	private void  dateTimeLoad()
	{
		string mystr = PlayerPrefs.GetString("dateTime");
		long myTicks = 0;
		
		// An empty string means nothing was saved yet, so no items are rebuilt.
		if (mystr == string.Empty)
		{
			myTicks = DateTime.Now.Ticks;
		}
		else
		{
			// The order matters. Loading the arrays comes first, then itemPut rebuilds the objects
			// so _itemObj.length is right, and only then can the catch-up compare that length with
			// _itemMax. The local tick value is read before those saves overwrite the stored time.
			myTicks = Convert.ToInt64(mystr);
			
			dateItemLoad();
			itemLoadHaichiSet();
			itemLoadKeikaSet(myTicks);
			
			dateSave();
		}
	}
	
	private void  dateItemLoad()
	{
		_itemNumber = load_Int("itemNumber", _itemMax);
		_itemX = load_Float("itemX", _itemMax);
		_itemY = load_Float("itemY", _itemMax);
	}
	private UnityScript.Lang.Array load_Int(String moji, int max)
	{
		UnityScript.Lang.Array ary = new UnityScript.Lang.Array();
		for (int i = 0; i < max; i++)
		{
			int tmpInt = PlayerPrefs.GetInt(moji + i);
			// PlayerPrefs returns 0 for a missing key, so the first 0 ends the list.
			if (tmpInt == 0)
			{
				break;
			}
			ary.push(tmpInt);
		}
		return ary;
	}
	private UnityScript.Lang.Array load_Float(String moji, int max)
	{
		UnityScript.Lang.Array ary = new UnityScript.Lang.Array();
		for (int i = 0; i < max; i++)
		{
			float tmpFloat = PlayerPrefs.GetFloat(moji + i);
			if (tmpFloat == 0)
			{
				break;
			}
			ary.push(tmpFloat);
		}
		return ary;
	}
	private void  dateSave()
	{
		//保存
		long myTicks = DateTime.Now.Ticks;
		// Ticks are stored as a string because PlayerPrefs has no setter for long values.
		PlayerPrefs.SetString("dateTime", myTicks.ToString());
		
		save_Int("itemNumber", _itemNumber, _itemMax);
		save_Float("itemX", _itemX, _itemMax);
		save_Float("itemY", _itemY, _itemMax);
		
		PlayerPrefs.Save();
	}
	private void  save_Int(String moji, UnityScript.Lang.Array mydata, int max)
	{
		// The slot count comes from _itemObj.length, not from mydata, so mydata must hold at least
		// that many entries. Slots from that count up to max are deleted so removed items don't
		// load back.
		int myMax = _itemObj.length;
		for (int i = 0; i < max; i++)
		{
			if (i < myMax)
			{
				PlayerPrefs.SetInt(moji + i, (int) mydata[i]);
			}
			else
			{
				PlayerPrefs.DeleteKey(moji + i);
			}
		}
	}
	private void  save_Float(String moji, UnityScript.Lang.Array mydata, int max)
	{
		int myMax = _itemObj.length;
		for (int i = 0; i < max; i++)
		{
			if (i < myMax)
			{
				PlayerPrefs.SetFloat(moji + i, (float) mydata[i]);
			}
			else
			{
				PlayerPrefs.DeleteKey(moji + i);
			}
		}
	}

	//Load
	private void  itemLoadHaichiSet()
	{
		int myCnt = _itemNumber.length;
		for (int i = 0; i < myCnt; i++)
		{
			int myNumber = (int) _itemNumber[i];
			float myX = (float) _itemX[i];
			float myY = (float) _itemY[i];
			itemPut(myNumber, myX, myY);
		}
	}
	
	//得たItemを箱に設置する
	private void  itemHouchiSet()
	{
		//放置するまでの時間
		_keikaTimeCnt += Time.deltaTime;
		// Example: with _keikaTimeMax at 5, the counter must pass 5.0 seconds before an item is
		// added. It then resets to 0, dropping any overshoot.
		if (_keikaTimeCnt <= _keikaTimeMax)
		{
			return ;
		}
		//初期化
		_keikaTimeCnt = 0;
		
		//Maxより少ないか
		if (_itemObj.length < _itemMax)
		{
			//新規Item
			itemNewPut();
		}
	}
	
	//Load時の時間で放置するかの確認
	private void  itemLoadKeikaSet(long oldTicks)
	{	
		//Ticksで現在の時間の取得
		long nowTicks = DateTime.Now.Ticks;
		//Ticksの差分をTimeSpan.TicksPerSecondで割って秒で計算
		long keikaTime = (nowTicks - oldTicks) / TimeSpan.TicksPerSecond;
			
		// keikaTime is in whole seconds, truncated by the integer division above.
		bool myCheck = false;
		
		// Example: 17 seconds away goes 17 to 12 to 7 to 2, then stops. That adds three items,
		// each only while under _itemMax, and drops the leftover 2 seconds.
		while (!myCheck)
		{
			//経過時間が _keikaTimeMax 秒を超えているか
			if (keikaTime > _keikaTimeMax)
			{
				//差分
				keikaTime -= _keikaTimeMax;
				
				//Maxより少ないか
				if (_itemObj.length < _itemMax)
				{
					//新規Item
					itemNewPut();
				}
			}
			else
			{
				myCheck = true;
			}
			if (myCheck)
			{
				break;
			}
		}
		//セーブ
		dateSave();
	}

	/// <summary>
	/// Matches by reference against _itemObj, then removes index i from all four arrays. An object
	/// not in the list changes nothing and triggers no save.
	/// </summary>
	public virtual void  ItemHit(GameObject obj)
	{
		for (int i = 0; i < _itemObj.length; i++)
		{
			if (_itemObj[i] == obj)
			{
				UnityEngine.Object.Destroy(obj);
				_itemObj.RemoveAt(i);
				_itemNumber.RemoveAt(i);
				_itemX.RemoveAt(i);
				_itemY.RemoveAt(i);
				//セーブ
				dateSave();
				break;
			}
		}
	}
}
