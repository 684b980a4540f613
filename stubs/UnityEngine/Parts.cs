// Stand-in for the game engine (not the engine): the parts and attributes that the scripts in src/
// use. Physics, drawing and sound output are not rebuilt: a force is only kept, a collision is
// delivered by the host, a sound only marks its source as playing.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => isPlaying = true;
    }

    public class Animation : Behaviour
    {
        // The clip that plays now, or null.
        public string playing { get; private set; }

        public void Play(string animation) => playing = animation;

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }
    }

    public class Rigidbody : Component
    {
        // The sum of the forces added, in the body's own space.
        public Vector3 relativeForce { get; private set; }

        public void AddRelativeForce(Vector3 force) => relativeForce += force;
    }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class GUIElement : Behaviour
    {
        // The element's place on the screen, given by the host.
        public Rect screenRect { get; set; }

        public bool HitTest(Vector3 screenPosition) => screenRect.Contains(screenPosition);
    }

    public class GUITexture : GUIElement
    {
        public Color color { get; set; } = Color.gray;
    }

    public class GUIText : GUIElement
    {
        public Color color { get; set; } = Color.white;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) => type = requiredComponent;

        public Type type { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
