// Stands in for SpriteManager 2's PackedSprite, a sprite renderer. It draws nothing and does not
// animate: it keeps only the colour it was given, which code reads back.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public Color color = Color.white;

	public void PlayAnim(string name, int startFrame = 0)
	{
	}

	public void PlayAnim(int index, int startFrame = 0)
	{
	}

	public void SetFrame(string name, int f = 0)
	{
	}

	public void SetFrame(int index, int f)
	{
	}

	public void SetCurFrame(int f)
	{
	}

	public void PauseAnim()
	{
	}

	public void StopAnim()
	{
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void Hide(bool hide)
	{
	}
}
