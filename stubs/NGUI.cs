// Stand-in for NGUI's UILabel: a component with a text, nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
