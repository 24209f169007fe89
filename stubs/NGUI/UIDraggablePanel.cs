// Stands in for NGUI's UIDraggablePanel and UIDragPanelContents: an object holding
// UIDragPanelContents, when sent OnDrag(Vector2 delta) in screen pixels (as the kit's UI camera
// does), moves its draggable panel (set, or else the first one among its parents) by that delta in
// the panel's local space, each axis weighted by the panel's scale ((1, 0, 0) for a horizontal list).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale = Vector3.one;

	public void Drag(Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
	}
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	void OnDrag(Vector2 delta)
	{
		for (Transform t = transform; draggablePanel == null && t != null; t = t.parent)
			draggablePanel = t.GetComponent<UIDraggablePanel>();
		if (draggablePanel != null)
			draggablePanel.Drag(delta);
	}
}
