// Stands in for the NGUI UI kit's play-tween-on-click component: a click on its object plays the
// tweener of tweenTarget forward, or backward when forward is false.
using UnityEngine;

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool forward = true;

	void OnClick()
	{
		tweenTarget.GetComponent<UITweener>().Play(forward);
	}
}
