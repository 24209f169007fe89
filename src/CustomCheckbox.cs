/*
 * Toggle button. Each click flips isCheck and plays a 0.1 s scale (0.9 to 1) and grey-to-white
 * tween, forward when checked and backward when not. It swaps the on and off sprites and sends the
 * new bool to callFunction on eventReceiver.
 */
using UnityEngine;

public class CustomCheckbox : MonoBehaviour {
	TweenScale tweenScale;
	TweenColor tweenCol;
	public bool isCheck;
	public GameObject spriteOn, spriteOff;

	public GameObject eventReceiver;
	public string callFunction;

	public string buttonName;
	// Use this for initialization
	void Start () {

		if(tweenScale == null){
			initCheckbox();
		}

		animButton();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void initCheckbox() {
		 tweenCol = this.gameObject.AddComponent<TweenColor>();
		tweenCol.from = new Color(0.5f,0.5f,0.5f,1f);
		tweenCol.to = new Color32(255,255,255,255);
		tweenCol.duration = 0.1f;
		tweenScale = this.gameObject.AddComponent<TweenScale>();
		
		
		tweenScale.from = new Vector3 (0.9f, 0.9f, 1);
		tweenScale.to = new Vector3 (1, 1, 1);

		tweenScale.duration = 0.1f;
	}

	public void forceActivation(bool state) {
		isCheck = state;
		// This may run before Start, so it builds the tweens itself. Start then finds tweenScale
		// set and adds no second pair.
		if(tweenScale == null){
			initCheckbox();
		}
		
		animButton();
	}

	void OnClick() {
		isCheck = !isCheck;
		animButton();
		if(eventReceiver != null && !string.IsNullOrEmpty(callFunction)){
			eventReceiver.SendMessage(callFunction, isCheck,SendMessageOptions.DontRequireReceiver);
		}
		
		
	}

	void animButton() {
		tweenScale.Play(isCheck);
		
		tweenCol.Play(isCheck);
		if(spriteOn != null && spriteOff != null){
			spriteOn.SetActive(isCheck);
			spriteOff.SetActive(!isCheck);
		}
	}

}
