// Stand-in for the Unity engine's components (UnityEngine, .UI, .Events, .AI, .Audio, .SceneManagement,
// .EventSystems): each keeps the state the game's scripts set and read, nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Player.cameras.FirstOrDefault(c => !c.destruido && c.gameObject.naCena && c.isActiveAndEnabled);
        /// <summary>The camera's position plus the depth ahead (the camera looks along +z).</summary>
        public Vector3 ViewportToWorldPoint(Vector3 v) => transform.position + new Vector3(0, 0, v.z);
        public Ray ScreenPointToRay(Vector3 ponto) => new Ray { origin = ponto };
    }

    public struct Ray { public Vector3 origin; }
    public struct RaycastHit { public Transform transform; }

    public static class Physics
    {
        /// <summary>Hits the object the player has under the pointer.</summary>
        public static bool Raycast(Ray raio, out RaycastHit hit)
        {
            var g = Player.pointerOver;
            hit = new RaycastHit { transform = g != null && g.activeInHierarchy ? g.transform : null };
            return hit.transform != null;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal bool Toca(Collider o)
        {
            Vector3 a = transform.position + center, b = o.transform.position + o.center;
            return Mathf.Abs(a.x - b.x) * 2 <= size.x + o.size.x && Mathf.Abs(a.y - b.y) * 2 <= size.y + o.size.y
                && Mathf.Abs(a.z - b.z) * 2 <= size.z + o.size.z;
        }
    }
    public class BoxCollider : Collider { }

    public enum ForceMode { Force, Impulse }
    public class Rigidbody : Behaviour
    {
        public float mass = 1;
        /// <summary>Just moves the body, by one physics step of the velocity the force gives.</summary>
        public void AddForce(float x, float y, float z, ForceMode modo) => transform.position += new Vector3(x, y, z) * (0.02f / mass);
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>The state last played, for the player to show.</summary>
        public string state = "";
        public void Play(string estado) => state = estado;
        public void Rebind() => state = "";
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1, volume = 1;
        /// <summary>The clip last played, for the player to show.</summary>
        public AudioClip lastPlayed;
        public void Play() => lastPlayed = clip;
        public void PlayOneShot(AudioClip c) => lastPlayed = c;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> chamadas = new List<UnityAction>();
        public void AddListener(UnityAction a) => chamadas.Add(a);
        public void RemoveListener(UnityAction a) => chamadas.Remove(a);
        public void RemoveAllListeners() => chamadas.Clear();
        public void Invoke() { foreach (var a in chamadas.ToList()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; }
    public class ScrollRect : MonoBehaviour { }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : MonoBehaviour
    {
        float min, max = 1, v;
        public float minValue { get => min; set { min = value; this.value = v; } }
        public float maxValue { get => max; set { max = value; this.value = v; } }
        public float value { get => v; set => v = System.Math.Clamp(value, min, System.Math.Max(min, max)); }
    }
}

// Answers the two unused usings of UnityEngine.UI.Extensions.
namespace UnityEngine.UI.Extensions { internal class Nada { } }

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>True when the pointer is over a UI object (one with a RectTransform).</summary>
        public bool IsPointerOverGameObject() => Player.pointerOver != null && Player.pointerOver.transform is RectTransform;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame: clears the scene and has the player build it again.</summary>
        public static void LoadScene(int indice) => Player.PedirCena(indice);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> valores = new Dictionary<string, float>();
        public bool SetFloat(string nome, float valor) { valores[nome] = valor; return true; }
        public bool GetFloat(string nome, out float valor) => valores.TryGetValue(nome, out valor);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour { }
    public struct OffMeshLinkData { public Vector3 endPos; }

    /// <summary>Walks in a straight line toward its destination at speed; no nav mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, baseOffset;
        public int avoidancePriority = 50;
        public bool updateRotation = true;
        public Vector3 velocity { get; private set; }
        bool temDestino;
        Vector3 alvo;
        public Vector3 destination { get => alvo; set => SetDestination(value); }
        public bool SetDestination(Vector3 ponto) { alvo = ponto; temDestino = true; return true; }
        public float remainingDistance => temDestino ? Vector3.Distance(transform.position, alvo) : 0;
        public bool isOnOffMeshLink => false;
        public OffMeshLinkData currentOffMeshLinkData => new OffMeshLinkData();
        public void CompleteOffMeshLink() { }

        internal void Andar(float dt)
        {
            var antes = transform.position;
            if (temDestino && dt > 0) transform.position = Vector3.MoveTowards(antes, alvo, speed * dt);
            velocity = dt > 0 ? (transform.position - antes) / dt : Vector3.zero;
        }
    }
}
