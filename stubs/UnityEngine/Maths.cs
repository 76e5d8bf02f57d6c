// Stand-in for the Unity engine, so that the game's scripts build and run outside it: vectors,
// rotations by Unity's conventions, and the maths helpers they call. It is not Unity's code.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
    }

    // Keeps the Euler angles it was made from and turns as Unity does: about Z, then X, then Y.
    // Euler(0,90,0) turns forward into right, Euler(90,0,0) turns forward into down.
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
        internal Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }
        public static Vector3 operator *(Quaternion rotation, Vector3 v) { return TurnY(TurnX(TurnZ(v, rotation.angles.z), rotation.angles.x), rotation.angles.y); }
        internal Vector3 Undo(Vector3 v) { return TurnZ(TurnX(TurnY(v, -angles.y), -angles.x), -angles.z); }

        static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }
        static float Cos(float degrees) { return (float)System.Math.Cos(degrees * System.Math.PI / 180); }
        static float Sin(float degrees) { return (float)System.Math.Sin(degrees * System.Math.PI / 180); }
        static Vector3 TurnX(Vector3 v, float a) { return new Vector3(v.x, v.y * Cos(a) - v.z * Sin(a), v.y * Sin(a) + v.z * Cos(a)); }
        static Vector3 TurnY(Vector3 v, float a) { return new Vector3(v.x * Cos(a) + v.z * Sin(a), v.y, v.z * Cos(a) - v.x * Sin(a)); }
        static Vector3 TurnZ(Vector3 v, float a) { return new Vector3(v.x * Cos(a) - v.y * Sin(a), v.x * Sin(a) + v.y * Cos(a), v.z); }
    }

    public static class Mathf
    {
        public static float Abs(float value) { return System.Math.Abs(value); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

        // Moves from a toward b by the fraction t, the shorter way round.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }
}
