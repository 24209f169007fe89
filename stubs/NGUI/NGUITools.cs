// Stands in for NGUI's NGUITools helpers: AddChild (a copy of a prefab placed under a parent at its
// origin), SetActive / SetActiveChildren (activating an object also activates all its children when
// none of them is active, as the kit does) and Destroy (unparents a GameObject, then destroys it).
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (state)
			Activate(go.transform);
		else
			go.SetActive(false);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			if (state)
				Activate(t.GetChild(i));
			else
				t.GetChild(i).gameObject.SetActive(false);
		}
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				return;
		for (int i = 0; i < t.childCount; i++)
			Activate(t.GetChild(i));
	}

	public static void Destroy(Object obj)
	{
		if (obj == null)
			return;
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.parent = null;
		Object.Destroy(obj);
	}
}
