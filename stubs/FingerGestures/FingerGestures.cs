// Stands in for the FingerGestures input library: a scene component that watches the first touch
// and, when it lifts after a straight move of at least minDistance pixels (path no more than a
// tenth longer than the move, within about 25 degrees of an axis), raises the static OnFingerSwipe
// with the finger, start point, direction and velocity in pixels per second (frame time).
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public delegate void SwipeEventHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);

	public static event SwipeEventHandler OnFingerSwipe;

	public float minDistance = 40f;
	bool down;
	int finger;
	Vector2 start, last;
	float startTime, path;

	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			if (!down)
			{
				down = true;
				finger = t.fingerId;
				start = last = t.position;
				startTime = Time.realtimeSinceStartup;
				path = 0f;
			}
			path += (t.position - last).magnitude;
			last = t.position;
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				return;
		}
		if (!down)
			return;
		down = false;
		Vector2 move = last - start;
		float dist = move.magnitude, ax = Mathf.Abs(move.x), ay = Mathf.Abs(move.y);
		// tan(25 degrees) is about 0.47.
		if (dist < minDistance || path > dist * 1.1f || Mathf.Min(ax, ay) > Mathf.Max(ax, ay) * 0.47f)
			return;
		SwipeDirection dir = ax >= ay ? (move.x > 0f ? SwipeDirection.Right : SwipeDirection.Left) : (move.y > 0f ? SwipeDirection.Up : SwipeDirection.Down);
		if (OnFingerSwipe != null)
			OnFingerSwipe(finger, start, dir, dist / Mathf.Max(Time.realtimeSinceStartup - startTime, 1f / 60f));
	}
}
