// Stand-in for the engine: the frame loop, messages, trigger contacts, copies and scene loading.
// Engine is stand-in only: the start program and the tests drive the game through Engine.Step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Paso = 0.02f;

        static readonly List<GameObject> objetos = new List<GameObject>();
        static readonly List<GameObject> porDestruir = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();
        static string escenaPendiente;
        static bool cargando;
        static float sinFisica;
        internal static string escenaActiva = "";

        /// <summary>The scene's live objects, prefabs left out: roots in the order they were made, each followed by its children.</summary>
        public static IEnumerable<GameObject> Escena =>
            objetos.Where(g => g.transform.parent == null && !g.destruido && !g.prefab).SelectMany(g => g.Arbol());

        /// <summary>
        /// Marks an object as a prefab: it and its children stay out of the scene and get no
        /// messages; its copies are scene objects.
        /// </summary>
        public static GameObject Prefab(GameObject objeto)
        {
            objeto.prefab = true;
            return objeto;
        }

        /// <summary>
        /// One frame of the given length: Start where due, then FixedUpdate and trigger contacts once
        /// for each whole physics step (Paso) that the frames have reached, Update; then destroyed
        /// objects go and a requested scene loads.
        /// </summary>
        public static void Step(float segundos = Paso)
        {
            Mandar(null);
            Time.deltaTime = Paso;
            for (sinFisica += segundos; sinFisica > Paso - 0.0001f; sinFisica -= Paso)
            {
                Mandar("FixedUpdate");
                Contactos();
            }
            Time.deltaTime = segundos;
            Mandar("Update");
            Input.FinDePaso();
            // Destroyed objects are dropped without an OnDisable or OnDestroy message, both of
            // which Unity sends.
            foreach (GameObject g in porDestruir.SelectMany(g => g.Arbol()).ToList())
            {
                g.destruido = true;
                objetos.Remove(g);
            }
            foreach (GameObject g in porDestruir) g.transform.SetParent(null);
            porDestruir.Clear();
            if (escenaPendiente != null) Cargar();
        }

        internal static void Registrar(GameObject objeto)
        {
            objetos.Add(objeto);
        }

        internal static void Destruir(GameObject objeto)
        {
            if (objeto != null && !porDestruir.Contains(objeto)) porDestruir.Add(objeto);
        }

        internal static void PedirEscena(string nombre)
        {
            escenaPendiente = nombre;
        }

        static void Cargar()
        {
            string nombre = escenaPendiente;
            escenaPendiente = null;
            foreach (GameObject g in objetos) g.destruido = true;
            objetos.Clear();
            contactos.Clear();
            escenaActiva = nombre;
            cargando = true;
            try { SceneManager.Cargada(nombre); }
            finally { cargando = false; }
            // Awake for everything the sceneLoaded handlers built runs here, after they all
            // return; in Unity, AddComponent on an active object runs Awake at once.
            foreach (GameObject g in Escena.ToList()) Despertar(g);
        }

        /// <summary>Awake, once, for every component of an active scene object at or below this one.</summary>
        internal static void Despertar(GameObject objeto)
        {
            if (cargando || objeto.esPrefab || !objeto.activeInHierarchy) return;
            foreach (GameObject g in objeto.Arbol().Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in g.componentes.ToList())
                    if (!c.despierto)
                    {
                        c.despierto = true;
                        // Only Awake is sent here; this stub sends no OnEnable, which Unity sends
                        // after Awake to each enabled behaviour of an active object.
                        Enviar(c, "Awake");
                    }
        }

        /// <summary>Sends a message to every enabled behaviour of the active objects; null sends only the due Starts.</summary>
        static void Mandar(string mensaje)
        {
            foreach (GameObject g in Escena.ToList())
                foreach (Behaviour b in g.componentes.OfType<Behaviour>().ToList())
                {
                    if (g.destruido || !g.activeInHierarchy || !b.enabled || !b.despierto) continue;
                    if (!b.iniciado)
                    {
                        b.iniciado = true;
                        Enviar(b, "Start");
                    }
                    if (mensaje != null && b.enabled) Enviar(b, mensaje);
                }
        }

        internal static void Enviar(Component c, string mensaje, params object[] argumentos)
        {
            if (!metodos.TryGetValue((c.GetType(), mensaje), out MethodInfo metodo))
                metodos[(c.GetType(), mensaje)] = metodo =
                    c.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { metodo?.Invoke(c, argumentos); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static void Contactos()
        {
            // Every enabled circle counts as a trigger, and two overlap when their centre distance
            // is below the sum of their radii. Unity needs isTrigger and a Rigidbody2D for trigger
            // messages, and it scales the radius by the transform.
            List<CircleCollider2D> todos = Escena.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.componentes.OfType<CircleCollider2D>()).Where(c => c.enabled).ToList();
            var ahora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < todos.Count; i++)
                for (int j = i + 1; j < todos.Count; j++)
                {
                    Vector3 d = todos[i].transform.position - todos[j].transform.position;
                    if (Math.Sqrt(d.x * d.x + d.y * d.y) < todos[i].radius + todos[j].radius)
                        ahora.Add((todos[i], todos[j]));
                }
            foreach (var par in ahora)
                Tocar(par, contactos.Contains(par) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var par in contactos.Where(p => !ahora.Contains(p)).ToList())
                Tocar(par, "OnTriggerExit2D");
            contactos = ahora;
        }

        static void Tocar((Collider2D a, Collider2D b) par, string mensaje)
        {
            foreach (var (yo, otro) in new[] { (par.a, par.b), (par.b, par.a) })
                if (!yo.gameObject.destruido && yo.gameObject.activeInHierarchy)
                    foreach (Behaviour b in yo.gameObject.componentes.OfType<Behaviour>().ToList())
                        if (b.enabled) Enviar(b, mensaje, otro);
        }

        /// <summary>
        /// Copies an object with its children and components; field values that point into the
        /// original point at the copy's own parts.
        /// </summary>
        internal static GameObject Copiar(GameObject original)
        {
            var mapa = new Dictionary<object, object>();
            GameObject copia = Clonar(original, null, mapa);
            copia.name = original.name + "(Clone)";
            copia.transform.localPosition = original.transform.position;
            // Every field is copied here, private ones included, and UnityEvents come out empty;
            // Unity copies only serialized fields and keeps an event's persistent listeners.
            foreach (var par in mapa)
                if (par.Key is Component c && !(c is Transform))
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object valor = f.GetValue(c);
                            if (valor != null && mapa.TryGetValue(valor, out object propio)) valor = propio;
                            else if (valor is UnityEvent) valor = new UnityEvent();
                            f.SetValue(par.Value, valor);
                        }
            Despertar(copia);
            return copia;
        }

        static GameObject Clonar(GameObject original, Transform padre, Dictionary<object, object> mapa)
        {
            var copia = new GameObject(original.name) { tag = original.tag, activo = original.activo };
            mapa[original] = copia;
            mapa[original.transform] = copia.transform;
            copia.transform.padre = padre;
            padre?.hijos.Add(copia.transform);
            copia.transform.localPosition = original.transform.localPosition;
            copia.transform.localScale = original.transform.localScale;
            copia.transform.rotation = original.transform.rotation;
            foreach (Component c in original.componentes.Where(c => !(c is Transform)))
            {
                var nuevo = (Component)Activator.CreateInstance(c.GetType(), true);
                nuevo.gameObject = copia;
                copia.componentes.Add(nuevo);
                mapa[c] = nuevo;
            }
            foreach (Transform hijo in original.transform.hijos)
                Clonar(hijo.gameObject, copia.transform, mapa);
            return copia;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
        static readonly HashSet<string> pulsados = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            // The held value comes back at once, without the smoothing toward it that Unity's
            // GetAxis applies to keyboard input.
            return ejes.TryGetValue(axisName, out float valor) ? valor : 0;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pulsados.Contains(buttonName);
        }

        /// <summary>Stand-in only: holds an axis at a value until it is set again.</summary>
        public static void SetAxis(string axisName, float value)
        {
            ejes[axisName] = value;
        }

        /// <summary>Stand-in only: the button reads as pressed during the next step.</summary>
        public static void PressButton(string buttonName)
        {
            pulsados.Add(buttonName);
        }

        internal static void FinDePaso()
        {
            pulsados.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>At the end of the step the scene's objects go and the named scene is built.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.PedirEscena(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.escenaActiva };
        }

        internal static void Cargada(string nombre)
        {
            sceneLoaded?.Invoke(new Scene { name = nombre }, LoadSceneMode.Single);
        }
    }
}
