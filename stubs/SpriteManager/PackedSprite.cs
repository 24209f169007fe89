// Stands in for SpriteManager 2's PackedSprite, a sprite renderer. It draws nothing and does not
// animate: it keeps what it was given (animation, by name or index, frame, playing, colour,
// hidden) for code that reads it back.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string anim;
	public int frame;
	public bool playing, hidden;

	public void PlayAnim(string name, int startFrame = 0)
	{
		SetFrame(name, startFrame);
		playing = true;
	}

	public void PlayAnim(int index, int startFrame = 0)
	{
		PlayAnim(index.ToString(), startFrame);
	}

	public void SetFrame(string name, int f = 0)
	{
		anim = name;
		frame = f;
	}

	public void SetFrame(int index, int f)
	{
		SetFrame(index.ToString(), f);
	}

	public void SetCurFrame(int f)
	{
		frame = f;
	}

	public void PauseAnim()
	{
		playing = false;
	}

	public void StopAnim()
	{
		playing = false;
		frame = 0;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void Hide(bool hide)
	{
		hidden = hide;
	}
}
