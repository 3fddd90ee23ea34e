using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lanes of the PVZ board. GridRow holds the six row markers, y ascending; row i lies from
/// marker i up to marker i + 1, so there are five rows.
/// </summary>
public class GridManager : MonoBehaviour
{
    public static GridManager instance;

    /// <summary>
    /// 行标记, set in the scene
    /// </summary>
    public List<GameObject> GridRow;
    /// <summary>
    /// One cell per row, in row order, placed halfway between the row's two markers.
    /// </summary>
    public List<Grid> GridList;

    private void Awake()
    {
        instance = this;
        GridList = new List<Grid>();
        for (int i = 0; i < GridRow.Count - 1; i++)
        {
            Vector3 bottom = GridRow[i].transform.position;
            Vector3 top = GridRow[i + 1].transform.position;
            GridList.Add(new Grid(new Vector2(0, i), new Vector3(bottom.x, (bottom.y + top.y) / 2, bottom.z), false, new List<GameObject>()));
        }
    }
}
