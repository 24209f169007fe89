/*
 * Draws an endless, bumpy background ridge from two RageSpline segments that leapfrog each other
 * as the camera moves right. Both segments get the same random profile once in Create. Update then
 * moves whichever segment is behind to the far end.
 */
using UnityEngine;

public class BlackSplines : MonoBehaviour {
	public Camera cam;
	public GameObject splineObj;
	public GameObject splineObj2;
	public GameObject currentSpline;
	public IRageSpline spline;
	public IRageSpline spline2;
	public float max;
	public float min;
	public float zPos;
	public float sens;
	private float _pointGapWidth;
	private float _splineGapWidth;
	private int _nbPoints;
	private int _nbMove = 0;
	
	void Start () {
		Create(3000,30);
	}

	
	/// <summary>
	/// With 3000 and 30, points sit 3000/29 ≈ 103.4 units apart, so the 30 points span exactly one
	/// segment width. The second segment starts at x=3000.
	/// </summary>
	void Create(float splineGapWidth, int nbPoints){
		this.currentSpline = this.splineObj;
		_splineGapWidth = splineGapWidth;
		_nbPoints = nbPoints;
		_pointGapWidth = splineGapWidth/(nbPoints-1);
		
		spline = splineObj.GetComponent(typeof(RageSpline)) as IRageSpline;
		spline2 = splineObj2.GetComponent(typeof(RageSpline)) as IRageSpline;
		
		this.generateSpline(spline, min, max, sens);
		this.generateSpline(spline2, min, max, sens);
		
		splineObj.transform.localPosition = new Vector3( 0, 0, zPos);
		splineObj2.transform.localPosition = new Vector3( _splineGapWidth, 0, zPos);
		
		this.transform.position = new Vector3( 0, 0, 0);
		this.currentSpline = this.splineObj;
		
		this._nbMove++;
	}
	
	private void generateSpline(IRageSpline spl, float min, float max, float sens) {
		spl.SetVertexCount(_nbPoints*2);	
		spl.ClearPoints();
		for(int i=0; i<_nbPoints; i++){
			
			float y;
			
			// The first and last points are pinned to min, so segments placed end to end meet at
			// the same height.
			if(i==0 || i == _nbPoints-1) {
				y = min;
			} else {
				y = Random.Range(min,max);
			}
			
			// Each point gets a horizontal control vector a third of the point spacing long,
			// scaled by sens, which gives smooth curves between the random heights.
			spl.AddPointWorldSpace(i,new Vector3(_pointGapWidth*i,y,0),new Vector3(sens,0,0)*_pointGapWidth*0.33f);
		}
		spl.RefreshMesh();
	}

	
	void Update () {
		// Trace: after Create _nbMove is 1 and current is at 0. Once the camera passes 3200,
		// splineObj jumps to 6000 and splineObj2 at 3000 becomes current. Past 6200, splineObj2
		// jumps to 9000.
		if(this.cam.transform.position.x > this.currentSpline.transform.position.x + _splineGapWidth + 200) {
			
			if(this._nbMove%2 == 0) {
				splineObj2.transform.localPosition = new Vector3( (this._nbMove+1)*_splineGapWidth, 0, zPos);
				this.currentSpline = splineObj;	
			} else {
				splineObj.transform.localPosition = new Vector3( (this._nbMove+1)*_splineGapWidth, 0, zPos);
				this.currentSpline = splineObj2;	
			}
			
			this._nbMove++;
		}
	}
}
