using UnityEngine;

/// <summary>
/// The results' tweet button: its click opens the tweet page with the day's money and the level's name.
/// </summary>
[System.SerializableAttribute()]
public class BtnTweet : MonoBehaviour
{
	private string _tweetText = "";
	public virtual void  TweetSet(int money, string levelName)
	{
		_tweetText = "今日の売上は" + money + "G！村は「" + levelName + "」";
	}
	//NGUIのクリック
	public virtual void  OnClick()
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(_tweetText));
	}
}
