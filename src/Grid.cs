/*
 * Plain data holder for one grid cell: a point, a world position, a HavePlant flag and a Plant
 * object list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Grid
{
    public Vector3 Point;
    public Vector3 Position;
    public bool HavePlant;
    public List<GameObject> Plant;

    public Grid(Vector2 point, Vector3 position, bool havePlant, List<GameObject> plant)
    {
        // The Vector2 argument becomes a Vector3 with z set to 0.
        Point = point;
        Position = position;
        HavePlant = havePlant;
        Plant = plant;
    }

}
