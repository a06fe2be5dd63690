/*
 * Drives one customer. At Start it picks a random ordered list of shops to visit, then walks
 * waypoint routes read from MiseLoadDate, waits, pays and leaves, and finally reaches place 6 to
 * be scored and place 7 to be destroyed. Ugoki holds the state, and Update both moves toward
 * _target and runs a patience timer that sends the customer out angry when it runs out. GotoStart
 * begins every new route: it releases any shop seat or queue slot through MiseKanri or CharPut,
 * loads the route with rootSet and starts the first leg with ZahyouSet, which mymove calls again
 * on each arrival.
 */
using UnityEngine;


[System.Serializable]
public class CharMove : MonoBehaviour {
   	/// <summary>
	/// 行動　1探索　2移動　3代金払う　4出て行く　5怒り　6片付けチェック行き　7　片付け終わり
	/// </summary>
	[HideInInspector]
 public int Ugoki = 1 ;

   	/// <summary>
	/// 目的の位置情報
	/// </summary>
     UnityScript.Lang.Array _rootMap  = new UnityScript.Lang.Array() ;

	 /// <summary>
	 /// Next waypoint; Vector3.zero means no leg is in progress, and mymove does nothing while it
	 /// holds that value.
	 /// </summary>
	 Vector3 _target  = Vector3.zero ;

	 /// <summary>
	 /// Walking speed in units per second, used with Time.deltaTime in mymove.
	 /// </summary>
	 float _speed  = 2f ;

	 /// <summary>
	 /// Queue of shop numbers still to visit, filled by ikisaki and consumed from the front by
	 /// nextIkisaki.
	 /// </summary>
	 UnityScript.Lang.Array _mokuHai  = new UnityScript.Lang.Array() ;

	 /// <summary>
	 /// Shop the customer currently wants; arriving at any other shop takes the wrong-shop branch
	 /// in ZahyouSet.
	 /// </summary>
	 int _mokuBasyo  = 1 ;

	 /// <summary>
	 /// Destination of the current route, set by rootSet; it becomes _genBasyo once the route runs
	 /// out.
	 /// </summary>
	 int _siteiBasyo ;

	 /// <summary>
	 /// Place the customer last arrived at, 0 until the first arrival; route lookups and outDeru
	 /// both key off it.
	 /// </summary>
	 int _genBasyo ;

	 /// <summary>
	 /// Score read by hyoukaStart: OkaneEnd raises it by _hyoLevel, while a timeout, refused entry
	 /// or wrong shop sets it to -100.
	 /// </summary>
	 int _hyo ;

	 int _hyoCnt ;

	 /// <summary>
	 /// Manager of the most recent shop route (1 to 5); routes to 6 and 7 keep the previous one, so
	 /// GotoStart can still release that seat.
	 /// </summary>
	 MiseKanri _mokuS ;

	 int _money ;

	 int _hyoLevel ;

	 Text _okaneS ;

	 CharHukidashi _hukidashiS ;

	 GameObject _yajiOBJ ;

	 ParticleManager _particleS ;

	 CharPut _putS ;

	 Text _timeidoS ;

	 /// <summary>
	 /// Patience limit in seconds, chosen in Start; _cntMae is the earlier point where the warning
	 /// bubble appears, and _cntChk keeps that bubble to once per reset.
	 /// </summary>
	 float _cntMax ;

	 float _cnt ;

	 bool _cntChk ;

	 int _cntMae ;

	 int _lv ;

	 /// <summary>
	 /// Depth constants used by changeZ.
	 /// </summary>
	 float _kisoZ  = 5f ;

	 float _haba  = 0.01f ;

	 float _bigY  = 5f ;

	public CharMove()
	{
	}

 /// <summary>
 /// Gathers the scene objects first because nextIkisaki already shows a bubble through _hukidashiS,
 /// then picks the shops and sets the patience limit.
 /// </summary>
 public virtual void  Start (){
		//  アタッチしたCharHukidashiを始めに取得しておく
		this._hukidashiS = ( ( CharHukidashi ) (this.GetComponent( "CharHukidashi" ) ) );
		this._hukidashiS.HukidashiSet(15);
		this._yajiOBJ = GameObject.Find( "Yajirushi" );
		this._particleS = ( ( ParticleManager ) ( GameObject.Find( "ParticleManager" ).GetComponent( "ParticleManager" ) ) );
		this._okaneS = ( ( Text ) ( GameObject.Find( "Okane" ).GetComponent( "Text" ) ) );
		this._putS = ( ( CharPut ) ( GameObject.Find( "Script" ).GetComponent( "CharPut" ) ) );
		this._timeidoS = ( ( Text ) ( GameObject.Find( "Timeido" ).GetComponent( "Text" ) ) );
		changeZ();
		ikisaki();
		// ikisaki always queues at least one shop, so at Start this takes the first wanted shop
		// and never falls through to GotoStart(6).
		nextIkisaki();
		int niseki;
		
		niseki = 0;
		
		for (
		int i = 0;
		((i <= DateManger.Mise6.Length - 1)) ;
		++i) {
		   
		niseki += DateManger.Mise6[i];
		}
		// Only sums of 0, 5, 10, 15 or 20 are recognised, and each step of 5 adds one second: a
		// sum of 10 gives a 10 s limit. Any other sum logs and leaves _cntMax at 0.
		switch (niseki) {
		   
		case  0:
		    
		_cntMax = 8f;
		break;
		case  5:
		    
		_cntMax = 9f;
		break;
		case  10:
		    
		_cntMax = 10f;
		break;
		case  15:
		    
		_cntMax = 11f;
		break;
		case  20:
		    
		_cntMax = 12f;
		break;
		default :
		    
		Debug.Log("読取初期データエラー\0\0\0\0\0\0");
		break;
		}
		// The warning comes two seconds before the limit, truncated to an int: a 10 s limit warns
		// after 8 s.
		this._cntMae = (int)(this._cntMax - 2f);
		}

 public virtual void  Update (){
		// Nothing moves or times out while GameManager.Move is false, so both walking and patience
		// freeze together.
		if (((GameManager.Move))) {
		mymove();
		matiCnt();
		}
		}

	/// <summary>
	/// クールタイムリセット
	/// </summary>
	private void cntSyoki() {
		_cnt = 0;
		_cntChk = false;
	}

	/// <summary>
	///	 待ち時間の処理
	/// </summary>
	private void matiCnt() {
		// 入角までいく時と帰る時はクールタイムの処理を行わない
		if( Ugoki != 2 && Ugoki != 5 && Ugoki != 6 && Ugoki != 8 ){
		   // Counting stops in states 2, 5, 6 and 8, so only time spent in states 1, 3, 4, 7 or
		   // any other value uses up patience.
		   _cnt += Time.deltaTime;
			// The warning bubble is 11 while paying; otherwise it is the wanted shop's number plus
			// 5, so shop 2 shows 7.
			if (!_cntChk && _cnt > _cntMae ){
				 _cntChk = true;
				 if(Ugoki == 3){
					hukidashi(11);
				}else{
					hukidashi(_mokuBasyo+5);
				}
			}
	
			// 待ち時間が上限を超えた時
			if ( _cnt > _cntMax ){
				// Past the limit the state becomes 5 or 6. Both are excluded above, so this block
				// runs once per timeout.
				hukidashi(14);
				// -100 makes hyoukaStart take its _hyo <= 0 branch unless later additions outweigh
				// it.
				_hyo = -100;
				Invoke("matiEnd", 1.5f);
				if(Ugoki == 1){
					// Switching to 6 before matiEnd runs keeps GotoStart from calling CharOut a
					// second time, since it only does so in state 1.
					Ugoki = 6;
					// 座標位置を先に変更しておく
					_putS.CharOut(this.gameObject);
				}else{
					Ugoki = 5;
				}
			}
		}
	}


	/// <summary>
	///	 移動処理
	/// </summary>
	private void matiEnd() {
		// Runs 1.5 s after a timeout via Invoke, so the timeout bubble stays visible until then.
		GotoStart(6);
	}

	/// <summary>
	/// スタート位置を指定する
	/// </summary>
	/// <param name="nam">  店か片付けの数値</param>
	public virtual void GotoStart(int nam) {
		// A request for the place the customer already occupies does nothing: no seat is released
		// and no route is loaded.
		if (nam != _genBasyo) {
			// && binds tighter than ||, so states 3 to 5, or 8, count as inside a shop. They
			// release the seat through the last shop's MiseKanri and are then placed outside.
			if(Ugoki>= 3 && Ugoki <= 5 || Ugoki == 8){
				_mokuS.SekiOut(this.gameObject);
				outDeru();
			}else if(Ugoki == 1){
				// 座標位置を先に変更しておく
				_putS.CharOut(this.gameObject);
			}
			
			// rootSet must run before ZahyouSet, which reads the new _rootMap. _genBasyo does not
			// change until the route ends, so the lookup starts from the old place.
			rootSet(nam);
			ZahyouSet();
		}
	}



	/// <summary>
	///	 開始地点の外まで向ける
	/// </summary>
	private void outDeru() {
		yajiKesu();
		int outside = 0;
		// Maps the shop being left to a waypoint index for rootZa. Any other place logs and leaves
		// 0, for which rootZa returns Vector2.zero.
		switch(_genBasyo){
			case 1:
				outside = 12;
				break;
			case 2:
				outside = 10;
				break;
			case 3:
				outside = 19;
				break;
			case 4:
				outside = 14;
				break;
			case 5:
				outside = 16;
				break;
			default:
				Debug.Log("era:店内にいた場合退出"+ _genBasyo + "///" + outside + "///" + Ugoki);
				break;
		}
		Vector2 Zahyou = rootZa(outside);
		// Teleports rather than walks, keeping the current depth z.
		this.transform.localPosition = new Vector3(Zahyou.x, Zahyou.y, this.transform.localPosition.z);
	}


	/// <summary>
	///	 目的までのルートを決める
	/// </summary>
	/// <param name="nam">  何番目のルートか</param>
	private void rootSet(int nam) {
		// rootSet resets the customer to walking and clears the patience timer, so time spent
		// walking never counts against patience.
		Ugoki = 2;
		_siteiBasyo = nam;
		cntSyoki();
		// Shops 1 to 5 also look up their MiseKanri by object name, while 6 and 7 only change the
		// route. Any other value logs and keeps the old _rootMap.
		switch(_siteiBasyo){
			case 1:
				_rootMap = MiseLoadDate.MapRoot1(_genBasyo);
				_mokuS = ( ( MiseKanri ) ( GameObject.Find( "Mise1" ).GetComponent( "MiseKanri" ) ) );

				break;
			case 2:
				_rootMap = MiseLoadDate.MapRoot2(_genBasyo);
				_mokuS = ( ( MiseKanri ) ( GameObject.Find( "Mise2" ).GetComponent( "MiseKanri" ) ) );
				break;
			case 3:
				_rootMap = MiseLoadDate.MapRoot3(_genBasyo);
				_mokuS = ( ( MiseKanri ) ( GameObject.Find( "Mise3" ).GetComponent( "MiseKanri" ) ) );
				break;
			case 4:
				_rootMap = MiseLoadDate.MapRoot4(_genBasyo);
				_mokuS = ( ( MiseKanri ) ( GameObject.Find( "Mise4" ).GetComponent( "MiseKanri" ) ) );
				break;
			case 5:
				_rootMap = MiseLoadDate.MapRoot5(_genBasyo);
				_mokuS = ( ( MiseKanri ) ( GameObject.Find( "Mise5" ).GetComponent( "MiseKanri" ) ) );
				break;
			// 画外
			case 6:
				_rootMap = MiseLoadDate.MapRoot6(_genBasyo);
				break;
			// 画外
			case 7:
				_rootMap = MiseLoadDate.MapRoot7(_genBasyo);
				break;
			default:
				Debug.Log("era:目的地ルート");
				break;
		}
	}

	/// <summary>
	///	ゴールの座標セット
	/// </summary>
	private void ZahyouSet() {
		// Each call consumes one waypoint from the front; when none remain, the customer has
		// arrived at _siteiBasyo.
		if(_rootMap.length > 0){
			yajiKesu();
			// ルートの第一項を確認
			Vector2 Zahyou = rootZa(System.Convert.ToInt32(_rootMap[0]));
			this._target = new Vector3(Zahyou.x, Zahyou.y, this.transform.localPosition.z);
			_rootMap.splice(0,1); // マップルートを削除
			// walkSet must come after the new _target is set, because it picks the facing from the
			// target's direction.
			walkSet();
			Ugoki = 2;
			hukidashi(15);
		}else{
			// Arrival makes the destination the starting place for later route lookups and for
			// outDeru.
			_genBasyo = _siteiBasyo;
			switch(_siteiBasyo){
				case 6:
					hyoukaStart();
					break;
				case 7:
					_putS.CharDestroy(this.gameObject);
					break;
				default:
					// 目的の店に着いた場合，入店処理
					if(_mokuBasyo == _siteiBasyo){
						// A return of 0 leads to the refused path. Any other value also picks the
						// frame for shops 4 and 5: canIn 2 at shop 4 plays frame 10.
						int canIn = _mokuS.MiseIn(this.gameObject);
						if(canIn == 0){
							hukidashi(22);
							_hyo = -100;
							ikariStart();
						}else{
							switch(_mokuBasyo){
								case 1:
									anime(16);
									break;
								case 2:
								case 3:
									anime(15);
									break;
								case 4:
									anime(canIn+8);
									break;
								case 5:
									anime(canIn+16);
									break;
								default:
									break;
							}
						}
					}else{
					// 違う店に着いた場合の処理
						hukidashi(_mokuBasyo+15);
						ikariStart();
					}
				break;
			}
		}
	}



	/// <summary>
	///	目的地の座標を返す
	/// </summary>
	private Vector2 rootZa (int nam){
		// Indexes 1 to 20 map to points in MiseLoadDate; any other index yields Vector2.zero.
		Vector2 Zahyou = Vector2.zero;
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
			default :

			break;
		}
		return Zahyou;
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
				// Distance was measured with Vector2, ignoring z, so the z written by changeZ
				// never delays arrival. walkSet here faces the cleared target; ZahyouSet then
				// either sets and faces a new target or handles arrival.
				walkSet();
				ZahyouSet();
			}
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
		// Depth is 5 + (y + 5) × 0.01: y = -5 gives 5.0 and y = 2.3 gives 5.073, so characters
		// higher on screen get a larger z.
		getZ.z = nam;
		this.transform.localPosition = getZ;
	}

	/// <summary>
	///	 目的地に向かって歩けるようにする．
	/// </summary>
	private void walkSet() {
		// 目標までの差
		float distToTargetX = Mathf.Abs(_target.x - this.transform.position.x);
		// Faces along the axis with the larger gap: 3 right, 2 left, 4 up, 1 down. On a tie the
		// vertical branch wins, so dx 1 and dy 1 faces up or down.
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
				anime(4);
				}else{
				anime(1);
			}
		}
	}


	/// <summary>
	///	 アニメ移動設定
	/// </summary>
	private void anime(int nam) {
		// DontRequireReceiver lets the call pass silently when no component on this object handles
		// AnimeSet.
		this.SendMessage("AnimeSet", nam, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	///	 ふきだし設定
	/// </summary>
	private void hukidashi(int nam) {
		_hukidashiS.HukidashiSet(nam);
	}


	/// <summary>
	///	 怒り開始
	/// </summary>
	private void ikariStart() {
		anime(5);
		_hyo = -100;
		// Anger lasts 0.5 s, after which ikariEnd sends the customer to place 6.
		Invoke("ikariEnd", 0.5f);
	}
	/// <summary>
	///	 怒り終了
	/// </summary>
	private void ikariEnd() {
		hukidashi(15); // ふきだしをデフォに
		// Ugoki is not changed here, so GotoStart releases a seat only if the state is 3 to 5 or 8
		// at this moment.
		GotoStart(6);
	}
	/// <summary>
	///	 評価開始
	/// </summary>
	private void hyoukaStart() {
		// Effects appear half a unit above the character.
		Vector2 pp = new Vector2(this.transform.position.x, this.transform.position.y+0.5f);
		// A score of zero or less costs one point; a positive score is added in full.
		if(_hyo <= 0){
			hukidashi(21);
			StartCoroutine(_particleS.ParticleSet(5, pp, 1));
			// 評価
			syukei(-1);
			AudioManager.Instance.PlaySE("se7");
		}else{
			// ふきだし
			hukidashi(13); // ぷんぷん
			// 評価
			syukei(_hyo);
			// One particle per 3 points, at least one: _hyo 7 gives 2 and _hyo 2 gives 1.
			int particleCnt = _hyo/3;
			if(particleCnt == 0){
				particleCnt = 1;
			}
			StartCoroutine(_particleS.ParticleSet(2, pp, particleCnt));
			AudioManager.Instance.PlaySE("se9");
		}
	// アニメ
	anime(5);
	// hyoukaEnd then routes to place 7, where ZahyouSet asks CharPut to destroy this object.
	Invoke("hyoukaEnd", 1.5f);
	}
	/// <summary>
	///	 収集
	/// </summary>
	private void syukei(int nam) {
		GameManager.TimeiPoint += nam;
		// ，時間帯ポイント減算値
		if(GameManager.TimeiPoint < 0){
			// The total never drops below zero: 0 plus -1 becomes 0.
			GameManager.TimeiPoint = 0;
		}
		// ，フォントで表示
		_timeidoS.TextPut(GameManager.TimeiPoint);
	}

	/// <summary>
	///	 評価終了
	/// </summary>
	public virtual void hyoukaEnd() {
		// Setting state 2 first makes GotoStart skip both the seat release and the queue release.
		Ugoki = 2;
		hukidashi(15); // ふきだしをデフォに
		GotoStart(7);
	}


	/// <summary>
	///	 料金徴収開始
	/// </summary>
	/// <param name="money"></param>
	public virtual void OkaneOut(int money) {
		Ugoki = 3;
		// _cnt restarts for the payment wait, but _cntChk is kept, so a warning already shown is
		// not shown again.
		_cnt = 0;
		_money = money;
		anime(5);
		hukidashi(12); // 代金を請求する
	}


	/// <summary>
	///	 評価数値
	/// </summary>
	public virtual void HyouOut(int n) {
		// Held until OkaneEnd adds it to _hyo.
		_hyoLevel = n;
	}

	/// <summary>
	///	 料金徴収完了
	/// </summary>
	/// <remarks>料金を払う．止める．アニメ出して，一秒後だす</remarks>
	public virtual void OkaneEnd() {
		// State 8 stops the patience timer during the one-second payment effect.
		Ugoki = 8;
		_hyo += _hyoLevel;
		_hyoCnt++;
		// ，お金を溜める
		GameManager.Money += _money;
		// ，フォントで表示
		_okaneS.TextPut(GameManager.Money);
		hukidashi(15); // ふきだしをデフォに
		// ，効果音
		AudioManager.Instance.PlaySE("se4");
		Vector2 pp = new Vector2(this.transform.position.x, this.transform.position.y+0.5f);
		// One coin per 50 money, at least one: 120 gives 2 and 30 gives 1.
		int particleCnt = _money/50;
		if(particleCnt == 0){
			particleCnt = 1;
		}
		//，コインパーティクル
		StartCoroutine(this._particleS.ParticleSet(1, pp, particleCnt));
		Invoke("OkaneEndNext", 1f);
	}
	/// <summary>
	///	 料金完了後の次の処理
	/// </summary>
	private void OkaneEndNext() {
		cntSyoki();
		Ugoki = 4;
		// The customer is back in state 4 with a fresh timer. nextIkisaki either shows the next
		// wanted shop or, with the list empty, sends it to place 6, releasing the seat.
		nextIkisaki();
	}


	/// <summary>
	///	 次の行き先をセットする
	/// </summary>
	private void ikisaki() {
		int[] hairetu;
		// Levels 1 to 4 offer that many shops; any other level offers all five.
		if(DateManger.Level == 1){
			hairetu = new int[] { 1 };
		}else if(DateManger.Level == 2){
			hairetu = new int[] { 1, 2 };
		}else if(DateManger.Level == 3){
			hairetu = new int[] { 1, 2, 3 };
		}else if(DateManger.Level == 4){
			hairetu = new int[] { 1, 2, 3, 4 };
		}else{
			hairetu = new int[] { 1, 2, 3, 4, 5 };
		}
		hairetu = MyFunction.ShuffleIntAry(hairetu);
		int ra;
		if(DateManger.Level < 8){
			ra = 2;
		}else if(DateManger.Level < 15){
			ra = 3;
		}else{
			ra = 4;
		}
		// Random.Range with ints excludes the upper bound, so below level 8 one shop is visited,
		// below 15 one or two, and otherwise one to three. Each count fits the shuffled array.
		int kensu = Random.Range(1, ra); // 何件回るか
		for (int i = 0; i < kensu; i++){
			_mokuHai.push(hairetu[i]);
		}
	}
	/// <summary>
	///	 次の行き先をセットする
	/// </summary>
	private void nextIkisaki() {
		if(_mokuHai.length > 0){
			_mokuBasyo = System.Convert.ToInt32(_mokuHai[0]);
			_mokuHai.splice(0,1); // 配列の数値を1こさげる
			hukidashi(_mokuBasyo);
		}else{
			GotoStart(6);
		}
	}

	/// <summary>
	///	 矢印を消す．
	/// </summary>
	private void yajiKesu() {
		// The arrow moves only when it shares this character's local x; it is then pushed to world
		// x 10.
		if(_yajiOBJ.transform.localPosition.x == this.transform.localPosition.x){
			Vector3 getPos = _yajiOBJ.transform.position;
			getPos.x = 10;// 画面外まで広げる
			_yajiOBJ.transform.position = getPos;
		}
	}
}
