// Stand-in for the engine: its object model (objects, components, behaviours, transforms), written
// from what the game's scripts and the start program call. It is not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here; Unity also takes a component, copying its
            // whole object and returning the copied component.
            return (T)(Object)Engine.Copiar(original as GameObject);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copia = Engine.Copiar(original as GameObject);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return (T)(Object)copia;
        }

        /// <summary>
        /// Takes effect at the end of the step: the object and its children get no more messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Anything but a GameObject is ignored here, while Unity can destroy a single
            // component.
            Engine.Destruir(obj as GameObject);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, prefab, destruido;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            componentes.Add(transform);
            Engine.Registrar(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool esPrefab => prefab || (transform.parent != null && transform.parent.gameObject.esPrefab);

        /// <summary>This object and all below it, in hierarchy order.</summary>
        internal IEnumerable<GameObject> Arbol()
        {
            return new[] { this }.Concat(transform.hijos.SelectMany(h => h.gameObject.Arbol()));
        }

        public void SetActive(bool value)
        {
            if (activo == value) return;
            List<GameObject> antes = Arbol().Where(g => g.activeInHierarchy).ToList();
            activo = value;
            if (value)
            {
                // SetActive(true) and enabling a behaviour send no OnEnable here, unlike Unity.
                Engine.Despertar(this);
                return;
            }
            foreach (GameObject g in antes)
                foreach (Behaviour b in g.componentes.OfType<Behaviour>().ToList())
                    if (b.enabled && b.despierto) Engine.Enviar(b, "OnDisable");
        }

        public T GetComponent<T>()
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T { gameObject = this };
            componentes.Add(componente);
            Engine.Despertar(this);
            return componente;
        }

        public static GameObject Find(string name)
        {
            return Engine.Escena.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Escena.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool despierto, iniciado;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool activado = true;

        public bool enabled
        {
            get => activado;
            set
            {
                if (activado == value) return;
                activado = value;
                if (!value && despierto && gameObject.activeInHierarchy) Engine.Enviar(this, "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Position is kept relative to the parent; rotation and scale are not composed with it.
    /// </summary>
    public class Transform : Component
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent => padre;
        public int childCount => hijos.Count;

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.position + localPosition;
            set => localPosition = padre == null ? value : value - padre.position;
        }

        public Transform GetChild(int index)
        {
            return hijos[index];
        }

        public Transform Find(string n)
        {
            return hijos.FirstOrDefault(h => h.gameObject.name == n);
        }

        /// <summary>Keeps the world position, as the engine does by default.</summary>
        public void SetParent(Transform p)
        {
            Vector3 mundo = position;
            padre?.hijos.Remove(this);
            padre = p;
            p?.hijos.Add(this);
            position = mundo;
        }

        public void Translate(Vector3 translation)
        {
            // Adds to the local position and ignores the object's rotation, whereas Unity's
            // default Translate moves along the object's own rotated axes.
            localPosition = localPosition + translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = new Quaternion(rotation.eulerAngles + eulers);
        }
    }
}
