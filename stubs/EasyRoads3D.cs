// Stand-in for the EasyRoads3D road package: road data only. A scene fills the edge vectors.
using UnityEngine;

public class RoadObjectScript : MonoBehaviour
{
    public Vector3[] leftVecs = new Vector3[0];
    public Vector3[] rightVecs = new Vector3[0];
    public float roadWidth;
}

namespace EasyRoads3Dv3
{
    public class CatmullRomSpline
    {
        public class SubKnot { }
    }
}
