using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    /// <summary>Build index 1: the menu.</summary>
    public static class MenuScene
    {
        public static void Build()
        {
        }
    }
}
