using UnityEngine;

/// <summary>
/// The game's own font label: shows a number or a string.
/// </summary>
[System.SerializableAttribute()]
public class Text : MonoBehaviour
{
	public string text = "";
	public virtual void  TextPut(object value)
	{
		text = value.ToString();
	}
}
