/*
 * Turns two taps into a move order. TapRayChar remembers the tapped object and puts the Yajirushi
 * marker on it. A later TapRayGo finds which of five rectangles holds the tap point and takes the
 * matching Mise1 to Mise5 object. If that object's MiseKanri is Open, the remembered object's
 * CharMove is sent GotoStart with that Nam. TapRayGo does nothing until TapRayChar has run.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class CharTap : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject _char;
	private UnityEngine.GameObject _yajiOBJ;
	private UnityEngine.GameObject _mise1;
	private UnityEngine.GameObject _mise2;
	private UnityEngine.GameObject _mise3;
	private UnityEngine.GameObject _mise4;
	private UnityEngine.GameObject _mise5;
	/// <summary>
	/// The four arrays form five rectangles by index. Rectangle i spans x strictly between zaX1[i]
	/// and zaX2[i], and y strictly between zaY2[i] (lower) and zaY1[i] (upper). Index i selects
	/// _mise(i+1).
	/// </summary>
	private float[] zaX1;
	private float[] zaX2;
	private float[] zaY1;
	private float[] zaY2;

	public CharTap()
	{
		this.zaX1 = new float[]
		{
			-3.04f,
			1.36f,
			-0.74f,
			-3.1f,
			1.38f
		};
		this.zaX2 = new float[]
		{
			-1.46f,
			3.14f,
			0.82f,
			-1.32f,
			3.12f
		};
		this.zaY1 = new float[]
		{
			2.04f,
			2.18f,
			-0.54f,
			-0.82f,
			-0.98f
		};
		this.zaY2 = new float[]
		{
			-0.7f,
			-0.66f,
			-3.26f,
			-3.94f,
			-4.12f
		};
	}

	public virtual void Start()
	{
		this._yajiOBJ = UnityEngine.GameObject.Find("Yajirushi");
		this._mise1 = UnityEngine.GameObject.Find("Mise1");
		this._mise2 = UnityEngine.GameObject.Find("Mise2");
		this._mise3 = UnityEngine.GameObject.Find("Mise3");
		this._mise4 = UnityEngine.GameObject.Find("Mise4");
		this._mise5 = UnityEngine.GameObject.Find("Mise5");
	}

	public new virtual void Update()
	{
	}

	public virtual void TapRayChar(UnityEngine.GameObject obj)
	{
		this._char = obj;
		// The marker keeps its own z, takes the object's x, and sits 0.25 above the object's y.
		UnityEngine.Vector3 yajiXY = this._yajiOBJ.transform.position;
		yajiXY.x = obj.transform.position.x;
		this._yajiOBJ.transform.position = yajiXY;
		yajiXY = this._yajiOBJ.transform.position;
		yajiXY.y = obj.transform.position.y + 0.25f;
		this._yajiOBJ.transform.position = yajiXY;
	}

	public virtual void TapRayGo(UnityEngine.Vector2 tapPoint)
	{
		if (this._char != null)
		{
			// nam stays 0 when no rectangle holds the tap; nothing happens then and _char stays
			// selected.
			int nam = 0;
			for (int i = 0; i <= 4; i++)
			{
				// Points on an edge miss. Example: tap (0, -1) fails rectangle 0, because 0 is not
				// below -1.46. It passes rectangle 2, since -0.74 < 0 < 0.82 and -3.26 < -1 <
				// -0.54, so nam is 3.
				if (!(tapPoint.x <= this.zaX1[i]) && !(tapPoint.x >= this.zaX2[i]) && !(tapPoint.y >= this.zaY1[i]) && !(tapPoint.y <= this.zaY2[i]))
				{
					nam = i + 1;
					break;
				}
			}
			if (nam != 0)
			{
				UnityEngine.GameObject obj = null;
				if (nam == 1)
				{
					obj = this._mise1;
				}
				else
				{
					if (nam == 2)
					{
						obj = this._mise2;
					}
					else
					{
						if (nam == 3)
						{
							obj = this._mise3;
						}
						else
						{
							if (nam == 4)
							{
								obj = this._mise4;
							}
							else
							{
								if (nam == 5)
								{
									obj = this._mise5;
								}
							}
						}
					}
				}
				MiseKanri mise = (MiseKanri)obj.GetComponent("MiseKanri");
				if (mise.Open)
				{
					if (mise != null && mise.Open)
					{
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se6");
						CharMove charMove = (CharMove)this._char.GetComponent("CharMove");
						// In Ugoki states 2, 5, 6, 7 and 8 no GotoStart is sent, yet the sound
						// plays and the selection is cleared.
						if (!(charMove.Ugoki == 2 || charMove.Ugoki == 5 || charMove.Ugoki == 6 || charMove.Ugoki == 7 || charMove.Ugoki == 8))
						{
							charMove.GotoStart(mise.Nam);
						}
						this._char = null;
					}
				}
			}
		}
	}
}
