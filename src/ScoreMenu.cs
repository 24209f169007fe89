/*
 * At start, creates twenty score item rows under grid and then deactivates all of grid's children.
 */
using UnityEngine;

public class ScoreMenu : MonoBehaviour {

    public GameObject grid;

    public GameObject itemScore;

    // Use this for initialization
    void Start () {

        for (int i = 0; i < 20; i++) {
            GameObject go = NGUITools.AddChild(grid, itemScore);
        }

        UIGrid g = grid.GetComponentInChildren<UIGrid>();

        NGUITools.SetActiveChildren(grid, false);

    }
}
