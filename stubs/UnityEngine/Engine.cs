// Stands in for the Unity engine (no registry serves it): the maths, time, input and physics that
// src/ calls. It draws nothing and plays no sound.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime;
        /// <summary>Game time, the sum of deltaTime; WaitForSeconds counts in it.</summary>
        internal static double now;
    }

    public enum KeyCode { E, F, Q }

    public static class Input
    {
        internal static KeyCode? key;
        internal static float mouseX, mouseY;

        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetKey(KeyCode k) => key == k;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest point where the segment enters a collider on a layer in the mask; each
        /// collider is a box of its transform's localScale centred on its position.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            float nearest = float.MaxValue;
            foreach (var box in Host.objects.Where(o => o.active && (layerMask & 1 << o.layer) != 0 && o.GetComponent<Collider>() != null).Select(o => o.transform))
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float d = end[i] - start[i];
                    float t1 = (box.position[i] - box.localScale[i] / 2 - start[i]) / d;
                    float t2 = (box.position[i] + box.localScale[i] / 2 - start[i]) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter >= 0 && enter <= 1 && enter < nearest) nearest = enter;
            }
            hitInfo = new RaycastHit { point = new Vector3(start.x + (end.x - start.x) * nearest, start.y + (end.y - start.y) * nearest, start.z + (end.z - start.z) * nearest) };
            return nearest <= 1;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
