using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    /// <summary>Build index 2: the game scene.</summary>
    public static class GameScene
    {
        public static void Build()
        {
        }
    }
}
