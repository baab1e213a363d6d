// Stand-in for the Unity engine (UnityEngine): the value types, Time, Input, Random, Debug, Application,
// the inspector attributes, and the types that ES2Init.cs only names in typeof().
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public static Vector3 MoveTowards(Vector3 atual, Vector3 alvo, float passo)
        {
            var d = alvo - atual;
            float m = d.magnitude;
            return m <= passo || m == 0 ? alvo : atual + d / m * passo;
        }
        /// <summary>
        /// Unlike Unity's SmoothDamp, this takes no maxSpeed and does not stop the result from
        /// overshooting the target; a zero deltaTime returns atual unchanged.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 atual, Vector3 alvo, ref Vector3 velocidade, float tempo)
        {
            float dt = Time.deltaTime;
            if (dt <= 0) return atual;
            tempo = Math.Max(0.0001f, tempo);
            float omega = 2f / tempo, x = omega * dt;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            var mudanca = atual - alvo;
            var temp = (velocidade + mudanca * omega) * dt;
            velocidade = (velocidade - temp * omega) * exp;
            return alvo + (mudanca + temp) * exp;
        }
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion AngleAxis(float angulo, Vector3 eixo)
        {
            var e = eixo / Math.Max(eixo.magnitude, 1e-6f);
            float s = Mathf.Sin(angulo * Mathf.Deg2Rad / 2);
            return new Quaternion(e.x * s, e.y * s, e.z * s, Mathf.Cos(angulo * Mathf.Deg2Rad / 2));
        }
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00}, {w:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static bool operator ==(Color p, Color q) => p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
        public static bool operator !=(Color p, Color q) => !(p == q);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI, Infinity = float.PositiveInfinity, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        static System.Random gerador = new System.Random();
        public static void InitState(int semente) => gerador = new System.Random(semente);
        public static int Range(int min, int max) => max > min ? gerador.Next(min, max) : max < min ? gerador.Next(max + 1, min + 1) : min;
        public static float Range(float min, float max) => min + (float)(gerador.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only these keys exist here, unlike Unity's full KeyCode list, so the tecla command's
    /// Enum.TryParse fails for any other key name.
    /// </summary>
    public enum KeyCode { None = 0, A = 97, D = 100, E = 101, S = 115, W = 119, Escape = 27, Mouse1 = 324 }

    public static class Input
    {
        /// <summary>Where the player put the pointer, in screen pixels.</summary>
        public static Vector3 mousePosition = new Vector3(960, 540, 0);
        public static bool GetKey(KeyCode k) => Player.keysHeld.Contains(k);
        public static bool GetKeyDown(KeyCode k) => Player.keysDown.Contains(k);
        /// <summary>
        /// Buttons other than 0 always give false in this stub, unlike Unity, which reports the
        /// right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int botao) => botao == 0 && Player.mouseButtonDown;
        public static bool anyKeyDown => Player.keysDown.Count > 0 || Player.mouseButtonDown;
        /// <summary>
        /// Any other axis gives 0 in this stub, while Unity reads its input settings and throws for
        /// an axis name that is not defined.
        /// </summary>
        public static float GetAxis(string eixo) => eixo == "Mouse ScrollWheel" ? Player.scrollWheel * 0.1f : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class QualitySettings { public static int vSyncCount; }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Fixed values in this stub; in Unity, isPlaying is false and isEditor true in the editor
        /// outside play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isEditor => false;
        /// <summary>The version the build file sets (Directory.Build.props).</summary>
        public static string version => typeof(Application).Assembly.GetName().Version.ToString(2);
        public static void Quit()
        {
            foreach (var g in Player.Cena()) foreach (var c in g.componentes) Player.Mensagem(c, "OnApplicationQuit");
            Player.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object mensagem) => Console.WriteLine(mensagem);
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    // Named only in ES2Init.cs's typeof(): empty.
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { }
    public class Mesh : Object { }
    public class Gradient { }
    public struct BoneWeight { }
    public struct Bounds { }
    public struct Color32 { }
    public struct GradientAlphaKey { }
    public struct GradientColorKey { }
    public struct Matrix4x4 { }
    public struct Rect { }
    public struct Vector4 { }
    public class SkinnedMeshRenderer : Behaviour { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class SphereCollider : Collider { }
    public class PolygonCollider2D : Behaviour { }
}
