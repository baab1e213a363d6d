// Stand-in for the Unity engine (UnityEngine): objects, components, the messages and the frame loop.
// Not the engine: no rendering, no real physics. It keeps only what the game's scripts call, plus the
// Player class through which exemplo/ and the tests do the Unity player's part (scene, frames, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        string nome = "";

        public virtual string name { get => nome; set => nome = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destruido, bn = b is null || b.destruido;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destruido;
        public override bool Equals(object o) => o is Object ob ? this == ob : o is null && destruido;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object o) { if (!(o is null)) Player.destruir.Add(o); }
        public static void DestroyImmediate(Object o) => Player.Destruir(o);

        public static T Instantiate<T>(T original) where T : Object => Player.Clonar(original, null, null);
        public static T Instantiate<T>(T original, Vector3 posicao, Quaternion rotacao) where T : Object
            => Player.Clonar(original, posicao, rotacao);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool prefab;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        /// <summary>
        /// Unity names an object made without a name New Game Object; in this stub it is named
        /// GameObject.
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] tipos)
        {
            this.name = name;
            transform = tipos.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
            Player.raizes.Add(this);
            foreach (var t in tipos) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal bool naCena => !destruido && !transform.root.gameObject.prefab;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => componentes.Where(c => !c.destruido).OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tipo)
        {
            var c = (Component)Activator.CreateInstance(tipo, true);
            c.gameObject = this;
            Player.IniciarCampos(c);
            componentes.Add(c);
            Player.Registrar(c);
            if (naCena && activeInHierarchy && !Player.carregando) Player.Acordar(c);
            return c;
        }

        public void SetActive(bool valor)
        {
            if (activeSelf == valor) return;
            bool antes = activeInHierarchy;
            activeSelf = valor;
            if (naCena && !Player.carregando && antes != activeInHierarchy) Player.Propagar(this, valor);
        }

        public static GameObject Find(string caminho) => Player.Achar(caminho);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        bool ligadoCampo = true;
        internal bool acordado, ligado, iniciado;
        public bool enabled
        {
            get => ligadoCampo;
            set
            {
                if (ligadoCampo == value) return;
                ligadoCampo = value;
                if (!acordado || !gameObject.activeInHierarchy || Player.carregando) return;
                if (value) Player.Acordar(this);
                else Player.Desligar(this);
            }
        }
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy && !destruido;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<IEnumerator> rotinas = new List<IEnumerator>();
        public void Invoke(string metodo, float segundos) => Player.invocacoes.Add((this, metodo, segundos));
        public Coroutine StartCoroutine(IEnumerator rotina)
        {
            if (rotina.MoveNext()) rotinas.Add(rotina);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity sends Awake and OnEnable to a new ScriptableObject; this stub sends it no messages
        /// at all.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Player.IniciarCampos(o);
            return o;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> filhos = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Only parent positions are added here; the parents' rotation and scale are ignored,
            // which Unity applies. The rotation field also belongs to this object alone and is
            // never combined with a parent's, whereas Unity's rotation is the world rotation.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => filhos.Count;
        public Transform GetChild(int i) => filhos[i];
        public IEnumerator GetEnumerator() => filhos.ToList().GetEnumerator();
        // The angles (degrees, 0 to 360) that Quaternion.Euler turns into this rotation.
        public Vector3 eulerAngles => new Vector3(
            Graus((float)Math.Asin(Math.Clamp(2 * (rotation.w * rotation.x - rotation.y * rotation.z), -1, 1))),
            Graus(Mathf.Atan2(2 * (rotation.x * rotation.z + rotation.w * rotation.y), 1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y))),
            Graus(Mathf.Atan2(2 * (rotation.x * rotation.y + rotation.w * rotation.z), 1 - 2 * (rotation.x * rotation.x + rotation.z * rotation.z))));
        static float Graus(float radianos) => (radianos * Mathf.Rad2Deg + 360) % 360;
        public void Rotate(Vector3 angulos) => rotation = rotation * Quaternion.Euler(angulos.x, angulos.y, angulos.z);

        public Transform Find(string caminho)
        {
            var t = this;
            foreach (var parte in caminho.Split('/'))
            {
                t = t.filhos.FirstOrDefault(f => f.gameObject.name == parte && !f.destruido);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform novo, bool manterMundo = true)
        {
            var pos = position;
            bool antes = gameObject.activeInHierarchy;
            if (parent != null) parent.filhos.Remove(this); else Player.raizes.Remove(gameObject);
            parent = novo;
            if (novo != null) novo.filhos.Add(this); else Player.raizes.Add(gameObject);
            if (manterMundo) position = pos;
            if (gameObject.naCena && !Player.carregando && antes != gameObject.activeInHierarchy)
                Player.Propagar(gameObject, gameObject.activeInHierarchy);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    // The Unity player's part: the scene, the frame loop and the input, set by exemplo/ or a test.
    public static class Player
    {
        internal static readonly List<GameObject> raizes = new List<GameObject>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Collider> colisores = new List<Collider>();
        internal static readonly List<Object> destruir = new List<Object>();
        internal static readonly List<(MonoBehaviour b, string metodo, float tempo)> invocacoes = new List<(MonoBehaviour, string, float)>();
        internal static bool carregando;
        static readonly HashSet<(Collider, Collider)> contatos = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static GameObject apontadoAntes;
        static int cenaPedida = -1;

        /// <summary>The scenes, by build index: each lays out its objects in code.</summary>
        public static Action[] scenes = new Action[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseButtonDown;
        public static float scrollWheel;
        /// <summary>The object under the pointer: what Physics.Raycast hits and OnMouse* go to.</summary>
        public static GameObject pointerOver;
        public static bool quit;
        /// <summary>A scene asked for by SceneManager.LoadScene, that comes with the next frame.</summary>
        public static bool sceneRequested => cenaPedida >= 0;

        /// <summary>Every object of the scene, in hierarchy order.</summary>
        public static IEnumerable<GameObject> SceneObjects() => Cena();

        /// <summary>A prefab: an object kept out of the scene, that gets no messages.</summary>
        public static GameObject MakePrefab(GameObject go) { go.prefab = true; return go; }

        public static void LoadScene(int indice)
        {
            foreach (var go in raizes.ToList()) if (go.naCena) Destruir(go);
            raizes.Clear(); cameras.Clear(); colisores.Clear();
            invocacoes.Clear(); contatos.Clear(); destruir.Clear();
            pointerOver = apontadoAntes = null;
            carregando = true;
            try { scenes[indice](); } finally { carregando = false; }
            foreach (var go in Cena().ToList()) foreach (var c in go.componentes.ToList()) if (go.activeInHierarchy) Acordar(c);
        }
        internal static void PedirCena(int indice) => cenaPedida = indice;

        internal static void Registrar(Component c)
        {
            if (c is Camera cam) cameras.Add(cam);
            if (c is Collider col) colisores.Add(col);
        }

        /// <summary>Runs one frame of 1/60 s (times Time.timeScale).</summary>
        public static void Frame()
        {
            // Every Frame lasts a fixed 1/60 s here and runs FixedUpdate exactly once, just before
            // Update. Unity measures real frame time and runs FixedUpdate on its own fixed step,
            // 0.02 s by default, zero or several times per frame.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var b in Comportamentos().ToList())
                if (!b.iniciado && b.isActiveAndEnabled && b.acordado) { b.iniciado = true; Mensagem(b, "Start"); }
            Chamar("FixedUpdate");
            Gatilhos();
            Mouse();
            Chamar("Update");
            foreach (var a in Cena().SelectMany(g => g.componentes.OfType<AI.NavMeshAgent>()).ToList())
                if (a.isActiveAndEnabled) a.Andar(Time.deltaTime);
            // A coroutine resumes on the next Frame here whatever it yielded; in Unity a yielded
            // WaitForSeconds or nested coroutine makes it wait first.
            foreach (var b in Comportamentos().OfType<MonoBehaviour>().ToList())
                foreach (var r in b.rotinas.ToList()) if (b.isActiveAndEnabled && !r.MoveNext()) b.rotinas.Remove(r);
            for (int i = 0; i < invocacoes.Count; i++)
            {
                var (b, m, t) = invocacoes[i];
                invocacoes[i] = (b, m, t - Time.deltaTime);
                if (t - Time.deltaTime > 0) continue;
                invocacoes.RemoveAt(i--);
                if (b) Mensagem(b, m);
            }
            while (destruir.Count > 0)
            {
                var lista = destruir.ToList();
                destruir.Clear();
                foreach (var o in lista) Destruir(o);
            }
            keysDown.Clear(); mouseButtonDown = false; scrollWheel = 0;
            if (cenaPedida >= 0) { int c = cenaPedida; cenaPedida = -1; LoadScene(c); }
        }

        internal static IEnumerable<GameObject> Cena()
        {
            var pilha = new Stack<GameObject>(raizes.Where(g => g.naCena).Reverse());
            while (pilha.Count > 0)
            {
                var g = pilha.Pop();
                yield return g;
                for (int i = g.transform.filhos.Count - 1; i >= 0; i--) pilha.Push(g.transform.filhos[i].gameObject);
            }
        }
        static IEnumerable<Behaviour> Comportamentos() =>
            Cena().Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<MonoBehaviour>());

        static void Chamar(string mensagem)
        {
            foreach (var b in Comportamentos().ToList()) if (b.iniciado && b.isActiveAndEnabled) Mensagem(b, mensagem);
        }

        internal static void Mensagem(Component c, string nome, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            var chave = (c.GetType(), nome);
            if (!metodos.TryGetValue(chave, out var m))
            {
                for (var t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == nome);
                metodos[chave] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == args.Length ? args : new object[0]); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        internal static void Acordar(Component c)
        {
            if (!(c is Behaviour b) || b.destruido) return;
            if (!b.acordado) { b.acordado = true; Mensagem(b, "Awake"); }
            if (b.enabled && !b.ligado && b.gameObject.activeInHierarchy) { b.ligado = true; Mensagem(b, "OnEnable"); }
        }

        internal static void Desligar(Behaviour b)
        {
            if (b.ligado) { b.ligado = false; Mensagem(b, "OnDisable"); }
        }

        internal static void Propagar(GameObject raiz, bool ligar)
        {
            var lista = new List<GameObject>();
            void Juntar(GameObject g) { lista.Add(g); foreach (Transform f in g.transform) if (f.gameObject.activeSelf) Juntar(f.gameObject); }
            Juntar(raiz);
            foreach (var g in lista)
                foreach (var c in g.componentes.ToList())
                {
                    if (ligar) Acordar(c);
                    else if (c is Behaviour b) Desligar(b);
                }
        }

        internal static void Destruir(Object o)
        {
            if (o is null || o.destruido) return;
            if (o is GameObject g)
            {
                foreach (var f in g.transform.filhos.ToList()) Destruir(f.gameObject);
                foreach (var c in g.componentes.ToList()) Destruir(c);
                if (g.transform.parent != null) g.transform.parent.filhos.Remove(g.transform); else raizes.Remove(g);
                if (pointerOver == g) pointerOver = null;
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is Behaviour b)
                {
                    Desligar(b);
                    if (b.acordado) Mensagem(b, "OnDestroy");
                }
                c.gameObject.componentes.Remove(c);
            }
            o.destruido = true;
        }

        static void Gatilhos()
        {
            var ativos = colisores.Where(c => !c.destruido && c.enabled && c.gameObject.naCena && c.gameObject.activeInHierarchy).ToList();
            var agora = new HashSet<(Collider, Collider)>();
            // A pair counts here as soon as one of its colliders is a trigger; Unity also needs a
            // Rigidbody on one of the two objects before it sends OnTrigger messages.
            for (int i = 0; i < ativos.Count; i++)
                for (int j = i + 1; j < ativos.Count; j++)
                    if ((ativos[i].isTrigger || ativos[j].isTrigger) && ativos[i].gameObject != ativos[j].gameObject && ativos[i].Toca(ativos[j]))
                        agora.Add((ativos[i], ativos[j]));
            foreach (var p in agora) Tocar(p, contatos.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in contatos.Where(p => !agora.Contains(p) && !p.Item1.destruido && !p.Item2.destruido).ToList()) Tocar(p, "OnTriggerExit");
            contatos.Clear();
            contatos.UnionWith(agora);
        }
        static void Tocar((Collider a, Collider b) p, string mensagem)
        {
            foreach (var c in p.a.gameObject.componentes.ToList()) if (!p.b.destruido) Mensagem(c, mensagem, p.b);
            foreach (var c in p.b.gameObject.componentes.ToList()) if (!p.a.destruido) Mensagem(c, mensagem, p.a);
        }

        static void Mouse()
        {
            var atual = pointerOver;
            if (atual != null && (!atual.activeInHierarchy || atual.GetComponent<Collider>() is Collider col && !col.enabled)) atual = null;
            if (apontadoAntes != null && apontadoAntes != atual) foreach (var c in apontadoAntes.componentes.ToList()) Mensagem(c, "OnMouseExit");
            apontadoAntes = atual;
            if (atual == null) return;
            foreach (var c in atual.componentes.ToList()) if (c is Behaviour b && b.isActiveAndEnabled) Mensagem(c, "OnMouseOver");
            if (mouseButtonDown) foreach (var c in atual.componentes.ToList()) if (c is Behaviour b && b.isActiveAndEnabled) Mensagem(c, "OnMouseDown");
        }

        internal static GameObject Achar(string caminho)
        {
            var partes = caminho.TrimStart('/').Split('/', 2);
            foreach (var g in Cena())
                if (g.activeInHierarchy && g.name == partes[0])
                {
                    if (partes.Length == 1) return g;
                    var t = g.transform.Find(partes[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            return null;
        }

        // Serializer-like set-up: public fields of event, list, array, string or [Serializable] class start non-null.
        internal static void IniciarCampos(object o)
        {
            foreach (var f in Campos(o.GetType()))
            {
                if (f.GetValue(o) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (Serializavel(t)) { var v = Activator.CreateInstance(t, true); IniciarCampos(v); f.SetValue(o, v); }
            }
        }
        static bool Serializavel(Type t) => !t.IsValueType && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray &&
            (typeof(UnityEvent).IsAssignableFrom(t) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t.IsDefined(typeof(SerializableAttribute), false))
            && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        static bool Copiavel(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray || Serializavel(t);
        static IEnumerable<FieldInfo> Campos(Type tipo)
        {
            bool doMotor = tipo.Assembly == typeof(Player).Assembly;
            for (var t = tipo; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || doMotor || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
                        yield return f;
        }

        internal static T Clonar<T>(T original, Vector3? posicao, Quaternion? rotacao) where T : Object
        {
            var origem = original is Component oc ? oc.gameObject : original as GameObject;
            var mapa = new Dictionary<Object, Object>();
            GameObject Copiar(GameObject g, Transform pai)
            {
                var n = new GameObject(pai == null ? g.name + "(Clone)" : g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
                n.tag = g.tag;
                n.activeSelf = g.activeSelf;
                mapa[g] = n; mapa[g.transform] = n.transform;
                if (pai != null) n.transform.SetParent(pai, false);
                n.transform.localPosition = g.transform.localPosition;
                n.transform.rotation = g.transform.rotation;
                n.transform.localScale = g.transform.localScale;
                foreach (var c in g.componentes.Where(c => !(c is Transform) && !c.destruido))
                {
                    var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.gameObject = n;
                    n.componentes.Add(nc);
                    Registrar(nc);
                    if (c is Behaviour b) ((Behaviour)nc).enabled = b.enabled;
                    mapa[c] = nc;
                }
                foreach (Transform f in g.transform) Copiar(f.gameObject, n.transform);
                return n;
            }
            var novo = Copiar(origem, null);
            foreach (var par in mapa.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                foreach (var f in Campos(par.Key.GetType()).Where(f => Copiavel(f.FieldType))) f.SetValue(par.Value, CopiarValor(f.GetValue(par.Key), mapa));
            if (posicao.HasValue) novo.transform.position = posicao.Value;
            if (rotacao.HasValue) novo.transform.rotation = rotacao.Value;
            if (novo.activeSelf && !carregando)
                foreach (var g in mapa.Values.OfType<GameObject>().ToList()) if (g.activeInHierarchy) foreach (var c in g.componentes.ToList()) Acordar(c);
            return (T)mapa[original];
        }

        static object CopiarValor(object v, Dictionary<Object, Object> mapa)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return mapa.TryGetValue(o, out var n) ? n : o;
                case UnityEvent e:
                    var ne = (UnityEvent)Activator.CreateInstance(e.GetType(), true);
                    foreach (var d in e.chamadas)
                        ne.chamadas.Add(d.Target is Object alvo && mapa.TryGetValue(alvo, out var na) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), na, d.Method) : d);
                    return ne;
                case Array a:
                    var na2 = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na2.SetValue(CopiarValor(a.GetValue(i), mapa), i);
                    return na2;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopiarValor(x, mapa));
                    return nl;
            }
            var tipo = v.GetType();
            if (tipo.IsValueType || tipo == typeof(string) || !tipo.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copia = Activator.CreateInstance(tipo, true);
            foreach (var f in Campos(tipo).Where(f => Copiavel(f.FieldType))) f.SetValue(copia, CopiarValor(f.GetValue(v), mapa));
            return copia;
        }
    }
}
