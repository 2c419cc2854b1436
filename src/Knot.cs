using UnityEngine;
using EasyRoads3Dv3;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Structure for storing knot information
/// </summary>
[System.Serializable]
public class Knot
{
    public Vector3 position;
    /// <summary>
    /// -1 marks a distance not yet worked out.
    /// </summary>
    public float distanceFromStart = -1f;
    /// <summary>
    /// Eleven sub-knot slots are made for each knot, but they start empty.
    /// </summary>
    public CatmullRomSpline.SubKnot[] subKnots = new CatmullRomSpline.SubKnot[11];

    public Knot(Vector3 position)
    {
        this.position = position;
    }
    /// <summary>
    /// Invalidates the knot by setting its distanceFromStart to -1, indicating that the
    /// distanceFromStart need to be recalculated.
    /// </summary>
    public void Invalidate()
    {
        distanceFromStart = -1f;
    }
}
