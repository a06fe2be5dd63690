// Stand-in for uniSWF's MovieClipBehaviour: a component whose movie clip plays frame animations.
// There is no renderer: the clip keeps its current frame and whether it plays.
using UnityEngine;

public class MovieClipBehaviour : MonoBehaviour
{
	public MovieClip movieClip { get; } = new MovieClip();
}

public class MovieClip
{
	public int currentFrame { get; private set; } = 1;

	public bool isPlaying { get; private set; }

	public void gotoAndPlay(int frame)
	{
		currentFrame = frame;
		isPlaying = true;
	}

	public void gotoAndStop(int frame)
	{
		currentFrame = frame;
		isPlaying = false;
	}
}
