// Stand-in for the game engine (not the engine): Object and GameObject, with only what the scripts
// in src/ call. The frame loop that drives them is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // The engine's null rule: a destroyed object equals null and tests false.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;

        public override int GetHashCode() => base.GetHashCode();

        // Clones a GameObject with copies of its components; a component in gives the clone's one out.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = ((original as GameObject) ?? ((Component)original).gameObject).Clone(position, rotation);
            return original is Component part ? clone.GetComponent(part.GetType()) : clone;
        }

        public static void Destroy(Object obj) => Host.Destroy(obj);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.Objects.Where(o => o.activeSelf).SelectMany(o => o.Components).OfType<T>().Where(c => c).ToArray();

        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal bool kept;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            Attach(transform);
            if (inScene) Host.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public IReadOnlyList<Component> Components => components;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Awaken(this);
        }

        // Adding a script first adds the components that it requires.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.type) == null) AddComponent(need.type);
            var part = (Component)Activator.CreateInstance(type);
            Attach(part);
            Host.Awaken(this);
            return part;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T GetComponent<T>() => GetComponent(typeof(T)) is T part ? part : default;

        // Calls the named method on each script that has one; with no receiver it logs an error.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                received |= Host.Call(script, methodName);
            if (!received) Host.Error($"SendMessage {methodName} has no receiver on {name}");
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(name + "(Clone)", true) { tag = tag, activeSelf = activeSelf };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var part in components.Where(c => !(c is Transform)))
                clone.Attach(part.Copy());
            Host.Awaken(clone);
            return clone;
        }

        void Attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
        }
    }
}
