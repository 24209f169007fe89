// Stands in for the RageSpline vector-shape renderer (IRageSpline and its RageSpline component).
// It draws nothing: it keeps its points (in local space; AddPointWorldSpace converts by the
// object's position and scale, not its rotation), for code that reads them back. The colour,
// depth, vertex count and RefreshMesh calls do nothing.
using System.Collections.Generic;
using UnityEngine;

public interface IRageSpline
{
	Vector3 GetPosition(int index);
	void SetPoint(int index, Vector3 position);
	void AddPointWorldSpace(int index, Vector3 position, Vector3 outControl);
	void ClearPoints();
	void SetVertexCount(int count);
	void SetFillColor1(Color c);
	void SetFillColor2(Color c);
	void SetOutlineColor1(Color c);
	void SetLandscapeBottomDepth(float depth);
	void RefreshMesh();
	void RefreshMesh(bool fill, bool emboss, bool physics);
}

public class RageSpline : MonoBehaviour, IRageSpline
{
	public List<Vector3> points = new List<Vector3>();

	public Vector3 GetPosition(int index)
	{
		return points[index];
	}

	public void SetPoint(int index, Vector3 position)
	{
		points[index] = position;
	}

	public void AddPointWorldSpace(int index, Vector3 position, Vector3 outControl)
	{
		Vector3 p = position - transform.position, s = transform.lossyScale;
		points.Insert(index, new Vector3(p.x / s.x, p.y / s.y, p.z / s.z));
	}

	public void ClearPoints()
	{
		points.Clear();
	}

	public void SetVertexCount(int count)
	{
	}

	public void SetFillColor1(Color c)
	{
	}

	public void SetFillColor2(Color c)
	{
	}

	public void SetOutlineColor1(Color c)
	{
	}

	public void SetLandscapeBottomDepth(float depth)
	{
	}

	public void RefreshMesh()
	{
	}

	public void RefreshMesh(bool fill, bool emboss, bool physics)
	{
	}
}
