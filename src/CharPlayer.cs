/*
 * Moves a character between shop doors. It chooses a random shop allowed by DateManger.Level,
 * follows that shop's waypoint route from MiseLoadDate, plays the door clip on arrival, and walks
 * one more waypoint into a door state numbered 6 to 10. In a door state, each route end draws
 * Random.Range(1,5): two of the four results walk to one of two waypoints after a two-second
 * pause, and the rest pick a new shop and replay the door clip. Update walks only once the pause
 * counter _cnt has run out, and each arrival in mymove calls ZahyouSet for the next leg.
 */
using UnityEngine;


[System.Serializable]
public class CharPlayer : MonoBehaviour {
	/// <summary>
	/// Current destination: a shop from 1 to 5 while walking a shop route, then 6 to 10 for the
	/// matching door state (shop 1 pairs with 6, shop 5 with 10).
	/// </summary>
	private  int _siteiBasyo ;

	/// <summary>
	/// Location the current route started from; rootSet passes it to the MiseLoadDate route
	/// lookups, and ZahyouSet copies _siteiBasyo into it once a route runs out.
	/// </summary>
	private  int _genBasyo ;

	/// <summary>
	/// Remaining waypoint indexes for rootZa, consumed from the front by ZahyouSet.
	/// </summary>
	private  UnityScript.Lang.Array _rootMap  = new UnityScript.Lang.Array() ;

	 /// <summary>
	 /// This object's own movie clip, whose frames are held to show facing.
	 /// </summary>
	 MovieClipBehaviour _playObjS ;

	 /// <summary>
	 /// Door clips of shops 1 to 5, each found in Awake as Door under MiseN.
	 /// </summary>
	 MovieClipBehaviour  _door1 ;

	 MovieClipBehaviour  _door2 ;

	private  MovieClipBehaviour _door3 ;

	 MovieClipBehaviour  _door4 ;

	 MovieClipBehaviour  _door5 ;

	 /// <summary>
	 /// Next waypoint; Vector3.zero means idle.
	 /// </summary>
	 private  Vector3 _target  = Vector3.zero ;

	 private  float _speed  = 2f ;

	 /// <summary>
	 /// Pause length in seconds, copied into _cnt before some door-state legs; Update skips mymove
	 /// until _cnt falls to zero or below.
	 /// </summary>
	 float _cntMax  = 2f ;

	 float _cnt ;

	 /// <summary>
	 /// Depth constants used by changeZ.
	 /// </summary>
	 float _kisoZ  = 5f ;

	 float _haba  = 0.01f ;

	 float _bigY  = 5f ;

	public CharPlayer()
	{
	}

 /// <summary>
 /// Caching in Awake makes the clips available before Start, whose ZahyouSet may already play a
 /// door clip.
 /// </summary>
 public virtual void  Awake (){
		this._playObjS = ( ( MovieClipBehaviour ) (this.gameObject.GetComponent( typeof( MovieClipBehaviour ) ) ) );
		this._door1 = ( ( MovieClipBehaviour ) ( GameObject.Find( "Mise1/Door" ).GetComponent( typeof( MovieClipBehaviour ) ) ) );
		this._door2 = ( ( MovieClipBehaviour ) ( GameObject.Find( "Mise2/Door" ).GetComponent( typeof( MovieClipBehaviour ) ) ) );
		this._door3 = ( ( MovieClipBehaviour ) ( GameObject.Find( "Mise3/Door" ).GetComponent( typeof( MovieClipBehaviour ) ) ) );
		this._door4 = ( ( MovieClipBehaviour ) ( GameObject.Find( "Mise4/Door" ).GetComponent( typeof( MovieClipBehaviour ) ) ) );
		this._door5 = ( ( MovieClipBehaviour ) ( GameObject.Find( "Mise5/Door" ).GetComponent( typeof( MovieClipBehaviour ) ) ) );
		}

	/// <summary>
	///	 開始処理
	/// </summary>
	public virtual void Start() {
		// 初期設定
		gotoSet();
		// ゴール座標設定
		ZahyouSet();
	}
	/// <summary>
	///	 処理
	/// </summary>
	public virtual void Update() {
		// Walking and the pause countdown both stop while GameManager.Move is false.
		if(GameManager.Move){
			if (_cnt <= 0){
				mymove();
			}else{
				// クールタイム
				_cnt -= Time.deltaTime;
			}
		}
	}


	/// <summary>
	///	 移動処理
	/// </summary>
	private void mymove() {
		// これから動く座標が存在すれば
		if(_target != Vector3.zero){
			// 進める
			this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, _target, _speed * Time.deltaTime);
		 
			// もう一度距離を調べ、ちょうどいい場所で停止させる。
			float distToTarget = Vector2.Distance(this.transform.localPosition, _target);
	
			// X座標の値を遠近感に合わせて動かす
			changeZ();
			
			//もし距離がちょうどより小さければ移動してない
			if(0.01f > distToTarget ){
				// 目的地に対応する位置に
				_target = Vector2.zero;
				// The facing chosen here is replaced straight away, because ZahyouSet calls
				// walkSet again with the new target.
				walkSet();
				// Every arrival goes through ZahyouSet, which both handles route ends and starts
				// the next leg.
				ZahyouSet();
			}
		}
	}


	/// <summary>
	///	 ゴールの座標セット
	/// </summary>
	private void ZahyouSet() {
		// _genBasyo takes the finished destination before the switch, so any gotoSet below looks
		// up the new route starting from the door state.
		if(_rootMap.length == 0){
			_genBasyo = _siteiBasyo;
			switch(_siteiBasyo){
				// 片付けに行く場合
				case 1:
					// The door clip plays from frame 2, then the character becomes the paired door
					// state with a single waypoint to walk; cases 2 to 5 follow the same pattern.
					_door1.movieClip.gotoAndPlay(2);
					_siteiBasyo = 6;
					_rootMap = new int[] { 51 };
				break;
				// 片付けに行く場合
				case 2:
					_door2.movieClip.gotoAndPlay(2);
					_siteiBasyo = 7;
					_rootMap = new int[] { 53 };
				break;
				// 片付けに行く場合
				case 3:
					_door3.movieClip.gotoAndPlay(2);
					_siteiBasyo = 8;
					_rootMap = new int[] { 57 };
				break;
				// 片付けに行く場合
				case 4:
					_door4.movieClip.gotoAndPlay(2);
					_siteiBasyo = 9;
					_rootMap = new int[] { 55 };
				break;
				// 片付けに行く場合
				case 5:
					_door5.movieClip.gotoAndPlay(2);
					_siteiBasyo = 10;
					_rootMap = new int[] { 59 };
				break;
				// 目的地扉の前に居る
				case 6://，扉のルートから確率で行動を変える
					// Random.Range(1,5) gives 1 to 4: 1 and 2 each pick a waypoint plus a pause,
					// while 3 and 4, half of all draws, choose a new shop and play this door
					// again.
					int ra1 = Random.Range(1,5);
					switch(ra1){
						case 1:
							_siteiBasyo = 6;
							_rootMap = new int[] { 51 };
							// The pause starts now, but walkSet below still turns the character
							// toward the new waypoint at once.
							_cnt = _cntMax;
						break;
						case 2:
							_siteiBasyo = 6;
							_rootMap = new int[] { 50 };
							_cnt = _cntMax;
						break;
						default:
							// gotoSet overwrites _siteiBasyo with a shop and loads its route,
							// which the lines after the switch start walking.
							gotoSet();
							_door1.movieClip.gotoAndPlay(2);
						break;
					}
				break;
				// 目的地扉の前に居る
				case 7://，扉のルートから確率で行動を変える
					int ra2 = Random.Range(1,5);
					switch(ra2){
						case 1:
							_siteiBasyo = 7;
							_rootMap = new int[] { 52 };
							_cnt = _cntMax;
						break;
						case 2:
							_siteiBasyo = 7;
							_rootMap = new int[] { 53 };
							_cnt = _cntMax;
						break;
						default:
							gotoSet();
							_door2.movieClip.gotoAndPlay(2);
						break;
					}
				break;
				// 目的地扉の前に居る
				case 8://，扉のルートから確率で行動を変える
					int ra3 = Random.Range(1,5);
					switch(ra3){
						case 1:
							_siteiBasyo = 8;
							_rootMap = new int[] { 56 };
							_cnt = _cntMax;
						break;
						case 2:
							_siteiBasyo = 8;
							_rootMap = new int[] { 57 };
							_cnt = _cntMax;
						break;
						default:
							gotoSet();
							_door3.movieClip.gotoAndPlay(2);
						break;
					}
				break;
				// 目的地扉の前に居る
				case 9://，扉のルートから確率で行動を変える
					int ra4 = Random.Range(1,5);
					switch(ra4){
						case 1:
							_siteiBasyo = 9;
							_rootMap = new int[] { 54 };
							_cnt = _cntMax;
						break;
						case 2:
							_siteiBasyo = 9;
							_rootMap = new int[] { 55 };
							_cnt = _cntMax;
						break;
						default:
							gotoSet();
							_door4.movieClip.gotoAndPlay(2);
						break;
					}
				break;
				// 目的地扉の前に居る
				case 10://，扉のルートから確率で行動を変える
					int ra5 = Random.Range(1,5);
					switch(ra5){
						case 1:
							_siteiBasyo = 10;
							_rootMap = new int[] { 58 };
							_cnt = _cntMax;
						break;
						case 2:
							_siteiBasyo = 10;
							_rootMap = new int[] { 59 };
							_cnt = _cntMax;
						break;
						default:
							gotoSet();
							_door5.movieClip.gotoAndPlay(2);
						break;
					}
				break;
				default:
	
				break;
			}
		}
		// Every path reaches here, and _rootMap[0] is read without a length check, so the route
		// must hold at least one waypoint at this point.
		Vector2 Zahyou = rootZa(System.Convert.ToInt32(_rootMap[0]));
		this._target = new Vector3(Zahyou.x, Zahyou.y, this.transform.localPosition.z);
		_rootMap.splice(0,1);
		walkSet();
	}



	/// <summary>
	///	 次の行き先をセットする
	/// </summary>
	private void gotoSet() {
		int ra;
		// Random.Range with ints excludes the upper bound: level 2 gives shop 1 or 2, level 4
		// gives 1 to 4, and level 5 and above gives 1 to 5.
		if(DateManger.Level <= 4){
			ra = DateManger.Level+1;
		}else{
			ra = 6;
		}
		// 1のときは，片付けにしか行かない
		_siteiBasyo = Random.Range(1,ra);
		rootSet();
	}

	/// <summary>
	///	 次の行き先をセットする
	/// </summary>
	private void rootSet() {
		// The route starts from _genBasyo, which is 0 before the first arrival; any other
		// destination logs and keeps the old route.
		switch(_siteiBasyo){
			case 1:
				_rootMap = MiseLoadDate.PlayRoot1(_genBasyo);
				break;
			case 2:
				_rootMap = MiseLoadDate.PlayRoot2(_genBasyo);
				break;
			case 3:
				_rootMap = MiseLoadDate.PlayRoot3(_genBasyo);
				break;
			case 4:
				_rootMap = MiseLoadDate.PlayRoot4(_genBasyo);
				break;
			case 5:
				_rootMap = MiseLoadDate.PlayRoot5(_genBasyo);
				break;
			default:
				Debug.Log("era:目的地ルート");
				break;
		}
	}


	/// <summary>
	///	 zの値を動かす
	/// </summary>
	private void changeZ() {
		// yの値をそのままzに
		float nowY = this.transform.localPosition.y;
		// Yがずれる数値
		float nam = _kisoZ + (nowY + _bigY) * _haba;
		// zに代入
		Vector3 getZ = this.transform.localPosition;
		// Same depth rule as the customers: z = 5 + (y + 5) × 0.01, so y = 0 gives 5.05.
		getZ.z = nam;
		this.transform.localPosition = getZ;
	}



	/// <summary>
	///	 次の目的地目的地に向かって歩けるようにする．
	/// </summary>
	private void walkSet() {
		// 目標までの差
		float distToTargetX = Mathf.Abs(_target.x - this.transform.position.x);
		// A horizontal gap larger than the vertical one uses frame 3 (right) or 2 (left) in any
		// state, while vertical moves in door states get their own frames.
		float distToTargetY = Mathf.Abs(_target.y - this.transform.position.y);
		
		// 距離が上下左右どっち向きか
		if(distToTargetX > distToTargetY){
			// どっち向きに行くか
			if(_target.x > this.transform.position.x){
					anime(3);
				}else{
					anime(2);
			}
		}else{
			// どっち向きに行くか
			if(_target.y > this.transform.position.y){
				// Upward uses frame 4 normally, or 10 to 14 for door states 6 to 10, so state 8
				// holds frame 12.
				switch(_siteiBasyo){
					case 6:
						anime(10);
						break;
					case 7:
						anime(11);
						break;
					case 8:
						anime(12);
						break;
					case 9:
						anime(13);
						break;
					case 10:
						anime(14);
						break;
					default:
						anime(4);
						break;
					}
				}else{
					// Downward uses frame 1 normally, or 5 to 9 for door states 6 to 10.
					switch(_siteiBasyo){
						case 6:
							anime(5);
							break;
						case 7:
							anime(6);
							break;
						case 8:
							anime(7);
							break;
						case 9:
							anime(8);
							break;
						case 10:
							anime(9);
							break;
					default:
						anime(1);
						break;
					}
			}
		}
	}


	/// <summary>
	///	 アニメ設定
	/// </summary>
	private void anime(int n) {
		// gotoAndStop holds a single frame, so the facing stays until the next walkSet.
		_playObjS.movieClip.gotoAndStop(n);
	}


	/// <summary>
	///	目的地の座標を返す
	/// </summary>
	/// <param name="nam"></param>
	private Vector2 rootZa (int nam){
		Vector2 Zahyou = Vector2.zero;
		// Indexes 1 to 20 and 50 to 59 map to points in MiseLoadDate; anything else yields
		// Vector2.zero.
		switch(nam){
			case 1 :
				Zahyou = MiseLoadDate.za1;break;
			case 2 :
				Zahyou = MiseLoadDate.za2;break;
			case 3 :
				Zahyou = MiseLoadDate.za3;break;
			case 4 :
				Zahyou = MiseLoadDate.za4;break;
			case 5 :
				Zahyou = MiseLoadDate.za5;break;
			case 6 :
				Zahyou = MiseLoadDate.za6;break;
			case 7 :
				Zahyou = MiseLoadDate.za7;break;
			case 8 :
				Zahyou = MiseLoadDate.za8;break;
			case 9 :
				Zahyou = MiseLoadDate.za9;break;
			case 10 :
				Zahyou = MiseLoadDate.za10;break;
			case 11 :
				Zahyou = MiseLoadDate.za11;break;
			case 12 :
				Zahyou = MiseLoadDate.za12;break;
			case 13 :
				Zahyou = MiseLoadDate.za13;break;
			case 14 :
				Zahyou = MiseLoadDate.za14;break;
			case 15 :
				Zahyou = MiseLoadDate.za15;break;
			case 16 :
				Zahyou = MiseLoadDate.za16;break;
			case 17 :
				Zahyou = MiseLoadDate.za17;break;
			case 18 :
				Zahyou = MiseLoadDate.za18;break;
			case 19 :
				Zahyou = MiseLoadDate.za19;break;
			case 20 :
				Zahyou = MiseLoadDate.za20;break;
				// 50 to 59 are the waypoints ZahyouSet assigns in the door states.
				case 50 :
					Zahyou = MiseLoadDate.za50;break;
				case 51 :
					Zahyou = MiseLoadDate.za51;break;
				case 52 :
					Zahyou = MiseLoadDate.za52;break;
				case 53 :
					Zahyou = MiseLoadDate.za53;break;
				case 54 :
					Zahyou = MiseLoadDate.za54;break;
				case 55 :
					Zahyou = MiseLoadDate.za55;break;
				case 56 :
					Zahyou = MiseLoadDate.za56;break;
				case 57 :
					Zahyou = MiseLoadDate.za57;break;
				case 58 :
					Zahyou = MiseLoadDate.za58;break;
				case 59 :
					Zahyou = MiseLoadDate.za59;break;
			default :

			break;
		}
		return Zahyou;
	}
}
