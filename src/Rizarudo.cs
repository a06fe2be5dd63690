/*
 * Runs an end-of-day tally screen in two phases that chain through coroutines and delayed calls.
 * Start captures the money and level, then moneyStart drains GameManager.Money into
 * DateManger.Money, and once it is empty starts timeidoStart, which drains GameManager.TimeiPoint
 * into DateManger.TimeiPoint and raises DateManger.Level each time a TimeiHitu threshold is met.
 * riza1End, invoked after a delay, swaps RizaGloop1 for RizaGloop2, advances and saves the day,
 * and timeidoChk steps the MuraAll animation through every level reached before btnSet places the
 * buttons. RizaEdn leaves the screen through DateManger.ScreenCng.
 */
using Boo.Lang;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Rizarudo : MonoBehaviour
{
    private Text _okaTextS;
    private Text _poinTextS;
    private Text _timeiTextS;
    private Text _timeiMaxTextS;
    private Text _topOkaneS;
    private Text _topTimeidoS;
    /// <summary>
    /// Points needed to finish the current level, read from TimeiHitu and refreshed after each
    /// level-up in timeidoStart.
    /// </summary>
    private int _timeMax;
    private GameObject _btnOK;
    private GameObject _btnTweet;
    /// <summary>
    /// GameManager.Money as it was at Start, before moneyStart empties it; passed to the tweet
    /// button in tweetSet.
    /// </summary>
    private int _day_money;
    /// <summary>
    /// Level at Start; timeidoChk advances it one step per second until it passes DateManger.Level.
    /// </summary>
    private int _mae_level;
    private GameObject _riza2OBJ;
    private AdfurikunSample _ad;
    private MovieClipBehaviour _rizaMuraS;

    public virtual void Awake()
    {
        // Both buttons are parked at x 1000 until btnSet moves them into place once the level
        // animation finishes.
        _btnOK = transform.Find("BtnEnd").gameObject;
        Vector3 okPos = _btnOK.transform.localPosition;
        okPos.x = 1000;
        _btnOK.transform.localPosition = okPos;
        _btnTweet = transform.Find("BtnTweet").gameObject;
        Vector3 tweetPos = _btnTweet.transform.localPosition;
        tweetPos.x = 1000;
        _btnTweet.transform.localPosition = tweetPos;
        _timeiMaxTextS = (Text)transform.Find("RizaGloop1/TimeidoMax").GetComponent("Text");
        _okaTextS = (Text)transform.Find("RizaGloop1/OkaneTotal").GetComponent("Text");
        _poinTextS = (Text)transform.Find("RizaGloop1/TimeidoTotal").GetComponent("Text");
        // The second group stays inactive until riza1End enables it.
        _riza2OBJ = transform.Find("RizaGloop2").gameObject;
        _riza2OBJ.SetActive(false);
        _topOkaneS = (Text)GameObject.Find("Okane").GetComponent("Text");
        _topTimeidoS = (Text)GameObject.Find("Timeido").GetComponent("Text");
        _ad = (AdfurikunSample)GameObject.FindWithTag("Adfurikun").GetComponent("AdfurikunSample");
    }

    public virtual void Start()
    {
        // Captured before moneyStart runs, because the transfer loop drives GameManager.Money down
        // to zero.
        _day_money = GameManager.Money;
        _mae_level = DateManger.Level;
        _timeMax = DateManger.TimeiHitu[DateManger.Level];
        var text = (Text)transform.Find("DayMoji").GetComponent("Text");
        text.TextPut(DateManger.DayCnt + "日目");
        _okaTextS.TextPut(DateManger.Money + " G");
        _poinTextS.TextPut(DateManger.TimeiPoint + "/" + DateManger.TimeiHitu[DateManger.Level] + "P");
        // Starts the chain moneyStart, then timeidoStart, then riza1End, then timeidoChk, then
        // btnSet.
        StartCoroutine_Auto(moneyStart());
        var stageStopObj = GameObject.Find("StageStopAll");
        stageStopObj.SetActive(false);
        _timeiMaxTextS.TextPut("Level " + DateManger.Level);
        _topTimeidoS.TextPut(GameManager.TimeiPoint);
        _poinTextS.TextPut(DateManger.TimeiPoint + "/" + DateManger.TimeiHitu[DateManger.Level] + "P");
    }

    /// <summary>
    /// Uses _day_money and the name of the level reached, so it is called after the point transfer
    /// has finished raising the level.
    /// </summary>
    private void tweetSet()
    {
        var btnTweet = (BtnTweet)transform.Find("BtnTweet").GetComponent("BtnTweet");
        btnTweet.TweetSet(_day_money, DateManger.TimeidoName[DateManger.Level]);
    }

    /// <summary>
    /// Waits 1.5 seconds, then moves money in steps of 100 every 0.01 seconds and hands off to
    /// timeidoStart once GameManager.Money is zero or less.
    /// </summary>
    private IEnumerator moneyStart()
    {
        AudioManager.Instance.StopBGM();
        AudioManager.Instance.PlaySE("se1");
        _ad.ShowIcon2(true);
        yield return new WaitForSeconds(1.5f);
        var chk = false;
        while(true) {
            if (GameManager.Money > 0)
            {
                AudioManager.Instance.PlaySE("se4");
                GameManager.Money -= 100;
                DateManger.Money += 100;
                // An overshoot is given back. With 50 left, GameManager.Money becomes -50 and
                // DateManger.Money gains 100, then -50, so the net transfer is 50.
                if (GameManager.Money < 0)
                {
                    DateManger.Money += GameManager.Money;
                    GameManager.Money = 0;
                }

                // Caps the saved total at 99999999.
                if (DateManger.Money > 99999999) DateManger.Money = 99999999;
                _topOkaneS.TextPut(GameManager.Money);
                _okaTextS.TextPut(DateManger.Money + "G");
            }

            // Also true on the first pass if GameManager.Money starts at zero or below, so the
            // point phase begins with no money steps.
            if (GameManager.Money <= 0)
            {
                StartCoroutine_Auto(timeidoStart());
                chk = true;
            }
            else yield return new WaitForSeconds(0.01f);

            if (chk)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Moves 5 points every 0.05 seconds while a level below TimeidoMax remains, or while the top
    /// level is not yet full. Otherwise it zeroes the leftover points and schedules riza1End.
    /// </summary>
    private IEnumerator timeidoStart()
    {
        var chk = false;
        while(true) {
            if (DateManger.TimeidoMax > DateManger.Level ||
                (DateManger.TimeidoMax == DateManger.Level && _timeMax > DateManger.TimeiPoint))
            {
                if (GameManager.TimeiPoint > 0)
                {
                    GameManager.TimeiPoint -= 5;
                    DateManger.TimeiPoint += 5;
                    // The same overshoot rule as the money loop: a negative remainder is
                    // subtracted back from DateManger.TimeiPoint.
                    if (GameManager.TimeiPoint < 0)
                    {
                        DateManger.TimeiPoint += GameManager.TimeiPoint;
                        GameManager.TimeiPoint = 0;
                    }

                    AudioManager.Instance.PlaySE("se9");
                    if (_timeMax <= DateManger.TimeiPoint)
                    {
                        // At the top level the bar is clamped to _timeMax and the remaining
                        // GameManager points are discarded.
                        if (DateManger.TimeidoMax == DateManger.Level)
                        {
                            GameManager.TimeiPoint = 0;
                            DateManger.TimeiPoint = _timeMax;
                        }
                        else
                        {
                            // Below the top, the excess carries over. With _timeMax 100 and 95
                            // points, one step of 5 gives 100, so the level rises and the bar
                            // restarts at 0.
                            DateManger.TimeiPoint -= _timeMax;
                            DateManger.Level++;
                            // Unlocks run after the increment, so they see the new level.
                            kaihou();
                            _timeMax = DateManger.TimeiHitu[DateManger.Level];
                        }

                        _timeiMaxTextS.TextPut("Level " + DateManger.Level);
                        AudioManager.Instance.PlaySE("se10");
                    }

                    _topTimeidoS.TextPut(GameManager.TimeiPoint);
                    _poinTextS.TextPut(DateManger.TimeiPoint + "/" + DateManger.TimeiHitu[DateManger.Level] + "P");
                }

                // Once the points run out, riza1End is scheduled 1.5 seconds later and the loop
                // exits without another wait.
                if (GameManager.TimeiPoint <= 0)
                {
                    Invoke("riza1End", 1.5f);
                    chk = true;
                }
                else yield return new WaitForSeconds(0.05f);
            }
            else
            {
                chk = true;
                GameManager.TimeiPoint = 0;
                _topTimeidoS.TextPut(GameManager.TimeiPoint);
                _poinTextS.TextPut(DateManger.TimeiPoint + "/" + DateManger.TimeiHitu[DateManger.Level] + "P");
                _timeiMaxTextS.TextPut("Level " + DateManger.Level);
                Invoke("riza1End", 1.5f);
            }

            if (chk)
            {
                break;
            }
        }
    }

    /// <summary>
    /// For new levels 2 to 5, sets the first two entries of the matching Mise array to 1. Other
    /// levels unlock nothing.
    /// </summary>
    private void kaihou()
    {
        if (DateManger.Level != 2)
        {
            if (DateManger.Level != 3)
            {
                if (DateManger.Level != 4)
                {
                    if (DateManger.Level != 5)
                    {
                    }
                    else
                    {
                        DateManger.Mise5[0] = 1;
                        DateManger.Mise5[1] = 1;
                    }
                }
                else
                {
                    DateManger.Mise4[0] = 1;
                    DateManger.Mise4[1] = 1;
                }
            }
            else
            {
                DateManger.Mise3[0] = 1;
                DateManger.Mise3[1] = 1;
            }
        }
        else
        {
            DateManger.Mise2[0] = 1;
            DateManger.Mise2[1] = 1;
        }
    }

    /// <summary>
    /// Reached only through Invoke from timeidoStart, so the day is counted and saved after both
    /// transfers have finished.
    /// </summary>
    private void riza1End()
    {
        var riza1OBJ = transform.Find("RizaGloop1").gameObject;
        riza1OBJ.SetActive(false);
        DateManger.DayCnt++;
        DateManger.DateSaveRiza();
        tweetSet();
        _riza2OBJ.SetActive(true);
        riza2Start();
    }

    /// <summary>
    /// Creates the MuraAll prefab under ParticleManager; timeidoChk reads its MovieClipBehaviour,
    /// so that component must be found before the coroutine starts.
    /// </summary>
    private void riza2Start()
    {
        GameObject muraOBJ =
            (GameObject)Instantiate(Resources.Load("Prefabs/MuraAll"));
        muraOBJ.transform.parent = GameObject.Find("ParticleManager").transform;
        muraOBJ.transform.localPosition = new Vector3(0, 0.68f, 1f);
        _rizaMuraS = (MovieClipBehaviour)muraOBJ.GetComponent(typeof(MovieClipBehaviour));
        StartCoroutine_Auto(timeidoChk());
    }

    /// <summary>
    /// Shows each level from _mae_level through DateManger.Level, one per second. With a start of 2
    /// and an end of 4, it shows frames 2, 3 and 4, adds the tap particle and sound only for 3 and
    /// 4, then calls btnSet.
    /// </summary>
    private IEnumerator timeidoChk()
    {
        var chk = false;
        var cnt = 0;
        while(true) {
            if (_mae_level <= DateManger.Level)
            {
                _timeiTextS = (Text)transform.Find("RizaGloop2/TimeiString").GetComponent("Text");
                _timeiTextS.TextPut(DateManger.TimeidoName[_mae_level]);
                // The level number is used directly as the movie clip frame.
                _rizaMuraS.movieClip.gotoAndStop(_mae_level);
                if (cnt != 0)
                {
                    GameObject tapOBJ =
                        (GameObject)Instantiate(Resources.Load("Prefabs/ParticleTap"));
                    tapOBJ.transform.parent = GameObject.Find("ParticleManager").transform;
                    tapOBJ.transform.localPosition = new Vector3(0, 0.68f, 1f);
                    AudioManager.Instance.PlaySE("se5");
                }

                cnt++;
                _mae_level++;
                yield return new WaitForSeconds(1f);
            }
            else
            {
                chk = true;
                btnSet();
            }

            if (chk)
            {
                break;
            }
        }
    }

    private void btnSet()
    {
        Vector3 okPos = _btnOK.transform.localPosition;
        okPos.x = 0;
        _btnOK.transform.localPosition = okPos;
        Vector3 tweetPos = _btnTweet.transform.localPosition;
        tweetPos.x = 575;
        _btnTweet.transform.localPosition = tweetPos;
    }

    /// <summary>
    /// Hides the ad icon that moneyStart showed, then asks the RootManager's DateManger to change
    /// to screen 1.
    /// </summary>
    public virtual void RizaEdn()
    {
        _ad.ShowIcon2(false);
        var rootManager = (DateManger)GameObject.Find("RootManager").GetComponent("DateManger");
        rootManager.ScreenCng(1);
        AudioManager.Instance.PlaySE("se3");
    }
}
