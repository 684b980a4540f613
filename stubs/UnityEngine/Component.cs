// Stand-in for the game engine (not the engine): Component, Behaviour, MonoBehaviour and Transform,
// with only what the scripts in src/ call.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the method of that name after the given seconds of scaled time.
        public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time, null);

        // Runs the routine to its first yield now, and on from each yield when it is due.
        public void StartCoroutine(IEnumerator routine) => Host.Schedule(this, null, 0, routine);
    }

    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        // Objects have no parents here, so local and world angles are the same.
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // Moves in the object's own space.
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    }
}
