// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour): only what the game's scripts call, plus what the host needs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if ((object)a == null || (object)b == null) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Removes the object and its children at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which removes only the component when it is given one, this stub dooms
            // the component's whole game object.
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Host.doomed.Add(go);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is cloned. Unity also accepts a component and returns the copy's
            // matching component, but here source is null for one.
            var source = original as GameObject;
            return (T)(Object)Host.Clone(source, source.transform.position);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored, while Unity applies it to the clone. The same
            // GameObject-only cast holds here.
            return (T)(Object)Host.Clone(original as GameObject, position);
        }

        public static T FindObjectOfType<T>()
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        // Components of active objects.
        public static T[] FindObjectsOfType<T>()
        {
            return Host.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Host.building) return;
            if (!was && activeInHierarchy) Host.Activate(this);
            // Deactivating an object stops the coroutines of everything under it.
            if (was && !value) Host.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Host.building && activeInHierarchy && c is MonoBehaviour mb) Host.Wake(mb);
            return c;
        }

        // Finds an active object by name.
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Keeps the world position, as Unity's parent setter does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        internal Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        // Children move with their parent and mirror with its scale.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale, d = value - parent.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>
        /// These axes are fixed, where Unity's follow the object's rotation.
        /// </summary>
        public Vector3 right { get { return new Vector3(1, 0, 0); } }
        public Vector3 up { get { return new Vector3(0, 1, 0); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Nothing is rotated, so moving along the local axes moves along the world axes.
        public void Translate(Vector3 translation) { position = position + translation; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, body = routine };
            Host.routines.Add(r);
            Host.Step(r);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time)
        {
            Host.calls.Add(new Call { owner = this, method = methodName, at = Host.clock + time });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.calls.Add(new Call { owner = this, method = methodName, at = Host.clock + time, repeat = repeatRate });
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }
}
