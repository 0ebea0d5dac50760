// Stand-in for DOTween's value plugins (DG.Tweening.Plugins): how each value type goes from its start to its end.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public static class ValuePlugins
    {
        public static int Int(int a, int b, float k) { return (int)Math.Round(a + (b - a) * (double)k); }
        public static float Float(float a, float b, float k) { return a + (b - a) * k; }
        public static Vector3 Vector3(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
        }
    }
}
