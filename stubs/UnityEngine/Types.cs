// Stand-in for the Unity engine (not Unity's code): the value types and assets that the scripts in
// src/ use, with just the members they call. Nothing is drawn.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) => this.shader = shader;
    }

    public class LineRenderer : Component
    {
        public Material material;
        public Color startColor, endColor;
        public float startWidth, endWidth;
        readonly Vector3[] positions = new Vector3[2];

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        /// <summary>
        /// max is excluded. Where min > max it draws between the two, still without max, so
        /// Range(-1, -5) gives -1 to -4.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min > max) return rng.Next(max + 1, min + 1);
            return min == max ? min : rng.Next(min, max);
        }

        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
