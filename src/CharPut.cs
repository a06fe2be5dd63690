/*
 * Spawns customer prefabs into four queue slots on a level-dependent cooldown, only while fewer
 * than _cntMax slots are taken, and records every spawned character in _charAll. Customers free
 * their slot with CharOut and are removed with CharDestroy. After PutEnd, spawning stops and
 * GameManager.GameEnd is called once _charAll is empty.
 */
using UnityEngine;


[System.Serializable]
public class CharPut : MonoBehaviour {
	    int  _cntMax;
	 int _cnt ;
	 /// <summary>
	 /// Slot occupants, indexed like _zaX; null means the slot is free.
	 /// </summary>
	 GameObject[] _narabi = new GameObject[4];
	 int _narabiMax ;
	 float[] _zaX = new float[4];
	 float  _zaY;
	 float _deruCnt ;
	 int _deruMax ;
	 UnityScript.Lang.Array _charAll = new UnityScript.Lang.Array();
	 bool _endChk ;
	public CharPut()
	{
	}

 public virtual void  Syoki (){
		float deruT1 = 6f; // 1日
		float deruT2 = 4f; // 2日
		float deruT3 = 3.5f; // ，3日
		float deruT4 = 4.5f;
		// Concurrent slots: 1 below level 6, rising to 4 from level 10.
		if (DateManger.Level < 6) {
		    _cntMax = 1;
		} else if (DateManger.Level < 8) {
		    _cntMax = 2;
		} else if (DateManger.Level < 10) {
		    _cntMax = 3;
		} else {
		    _cntMax = 4;
		}
		// The int cast truncates, so 3.5 s becomes 3 and 4.5 s becomes 4.
		if (DateManger.Level == 1) {
		    this._deruMax = (int)deruT1;
		} else if (DateManger.Level < 8) {
		    this._deruMax = (int)deruT2;
		} else if (DateManger.Level < 10) {
		    this._deruMax = (int)deruT3;
		} else if (DateManger.Level < 15) {
		    this._deruMax = (int)deruT2;
		} else {
		    this._deruMax = (int)deruT4;
		}
		_cnt = 0;
		_endChk = false;
		_narabiMax = _narabi.Length;
		// Starting at the maximum makes the first spawn happen on the second frame, once _deruCnt
		// exceeds _deruMax.
		_deruCnt = _deruMax;// クールタイム出力用
		_zaX = new float[] { -1.5f, -0.5f, 0.5f, 1.5f };
		_zaY = 2.3f;
		}

 public virtual void  Start (){
		Syoki();
		}

 public virtual void  Update (){
		if (((GameManager.Move))) {
		if (((_endChk))) {
		    nokoriChk();
		} else {
		    tabiSyutugen();
		}
		}
		}

	/// <summary>
	///	 旅行者出現
	/// </summary>
	private void tabiSyutugen() {
	// 最大出現数以下だったら
	if(_cntMax > _cnt){
		// クールタイムが上限超えたら
		if(_deruCnt > _deruMax){
			// スポーンさせる。
			charSet();
			_deruCnt = 0;
		}else{
			_deruCnt += Time.deltaTime;
			}
		}
	}

	/// <summary>
	///	 キャラクターをセット
	/// </summary>
	private void charSet() {
		int[] narab = new int[] { 0, 1, 2, 3 };
		// Shuffling the indexes places the new character in a random free slot.
		ShuffleIntAry(narab);
		for (int n =0;n< _narabiMax ;n++ ) {
			int ra = narab[n];
			// Nullだったら作る
			if(_narabi[ra] == null){
				GameObject prefab = ( ( GameObject ) ( Resources.Load( "Prefabs/Char/char" ) ) );
				GameObject obj;
				// -------つくる--------
				obj  = (GameObject)(Instantiate(prefab));
				obj.transform.parent = this.gameObject.transform; 			// rootObjを親に設定する。
				_narabi[ra] = obj;
				_charAll.push(obj);
				obj.transform.position = new Vector3(_zaX[ra], _zaY, 5);
				_cnt++;
				break;
			}
		}
	}
	/// <summary>
	///	 配列の数値シャッフル
	/// </summary>
	private void  ShuffleIntAry (int[] ary) {
	int i;
	int n;
	int a;
	int b;
	int m;
	// Swaps ary.Length random pairs in place; a pair where a equals b changes nothing.
	for( i=0, n=ary.Length; i<n; i++ ) {
		a = Random.Range(0, ary.Length); // 配列の数値をランダムに求める
		b = Random.Range(0, ary.Length); // 配列の数値をランダムに求める
		m = ary[a]; 		// テンポラリに退避
		ary[a] = ary[b];	// goalIdxに入れ替わるIdxの値を代入   
		ary[b] = m;			// 入れ替わるIdxに退避させておいた値を代入   
		}
	}

	/// <summary>
	///	 該当のキャラを削除
	/// </summary>
	public virtual void CharOut(GameObject obj) {
		for (int i = 0; i < this._narabiMax; i++) {
			// 該当のキャラと同じなら，配列を削除する
			if(this._narabi[i] == obj){
				_narabi[i] = null;
				_cnt--;
				break;
			}
		}
	}

	/// <summary>
	///	 該当のキャラを削除
	/// </summary>
	public virtual void CharDestroy(GameObject obj) {
		int charAllLen = _charAll.length;
		for (int i = 0; i < charAllLen; i++) {
			GameObject tempChar = (GameObject)_charAll[i];
			// 該当のキャラと同じなら，配列を削除する
			if(obj == tempChar){
				_charAll.splice(i, 1);
				Destroy(obj);
				break;
			}
		}
	}

	/// <summary>
	///	 残りのキャラのチェック
	/// </summary>
	private void nokoriChk() {
		int charAllLen = _charAll.length;
		// Checked every frame after PutEnd while the game moves, so the end comes once every
		// spawned character has been destroyed.
		if(charAllLen == 0){
			// 該当STGに戻す
			GameManager.GameEnd();
		}
	}


	/// <summary>
	///	 最後にご主人を残す
	/// </summary>
	public virtual void PutEnd() {
		this._endChk = true;
	}
}
