// Stands in for the NGUI UI kit's UILabel, UIPanel and UIGrid. The kit draws; this draws nothing:
// a label keeps its text, a panel is a plain container, and a grid lays its active children out in
// cells (cellWidth across, cellHeight down, maxPerLine per row, 0 for one row) at its Start and when
// Reposition is called or repositionNow is set, as the kit does.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;
	bool started;

	void Start()
	{
		started = true;
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		if (!started)
		{
			repositionNow = true;
			return;
		}
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy)
				continue;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
