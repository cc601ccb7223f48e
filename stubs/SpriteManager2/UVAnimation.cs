// Stands in for SpriteManager 2's UVAnimation: a named clip of frames played at a frame rate,
// looping or once. The sprite playing it keeps its current frame here.
[System.Serializable]
public class UVAnimation
{
	public string name;
	public int frameCount;
	public float framerate;
	public bool loop;

	int _curFrame;

	public UVAnimation()
	{
	}

	public UVAnimation(string name, int frameCount, float framerate, bool loop)
	{
		this.name = name;
		this.frameCount = frameCount;
		this.framerate = framerate;
		this.loop = loop;
	}

	public int GetCurPosition()
	{
		return _curFrame;
	}

	public void SetCurrentFrame(int frame)
	{
		_curFrame = frame;
	}
}
