/*
 * Spawns a packed sprite as a child of this object and shows a chosen frame, paused. The instance
 * is created lazily by Start or by the first setSprite call, whichever comes first, so setSprite
 * works even before Start. setColor only stores the colour, and initSprite applies it.
 */
using UnityEngine;

public class DummySprite : MonoBehaviour {
	public PackedSprite sprite;
	public PackedSprite instanceSprite;
	public string type;
	public int pos;
	public float scale;
	public Color selectColor = new Color(0,0,0,1);

	void Start () {
		if(instanceSprite==null)
			initSprite();
	}

	void initSprite(){
		instanceSprite = Instantiate(sprite,Vector3.zero,Quaternion.identity) as PackedSprite;
		instanceSprite.transform.parent = transform;
		instanceSprite.transform.localPosition = Vector3.zero;

		// A scale of zero keeps the prefab's own scale.
		if(scale!=0)
			instanceSprite.transform.localScale = new Vector3(scale,scale,1);


		instanceSprite.PauseAnim();
		instanceSprite.SetFrame(type,pos);

		// Opaque black means that no colour was chosen, so that exact colour is never applied.
		if(selectColor!=new Color(0,0,0,1)){
			instanceSprite.SetColor(selectColor);
		}
	}

	public void setSprite(string t,int p){
		if(instanceSprite==null)
			initSprite();

		instanceSprite.PauseAnim();
		instanceSprite.SetFrame(t,p);
	}

	public void setSprite(int index,int p){
		if(instanceSprite==null)
			initSprite();

		instanceSprite.PauseAnim();
		instanceSprite.SetFrame(index,p);
	}

	public void setColor(Color c){
		selectColor = c;
	}

}
