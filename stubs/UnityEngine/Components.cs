// Stand-in for the Unity engine: physics, animation, sound and rendering components. They hold
// their values plainly; there is no physics solver, animation player, mixer or renderer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }

        public override string ToString() => $"Rigidbody velocity={velocity} useGravity={useGravity} constraints={constraints}";
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();

        public override string ToString() => $"{GetType().Name} enabled={enabled} isTrigger={isTrigger}";
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;

        internal Collision(GameObject other) => gameObject = other;
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private string state;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        /// <summary>
        /// The state changes at once and never moves on by itself, while a Unity Animator applies
        /// Play on its next update and its controller's transitions can change the state.
        /// </summary>
        public void Play(string stateName) => state = stateName;

        // The state is the last one played.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        public override string ToString() =>
            $"Animator enabled={enabled} state={state} " + string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public override string ToString() =>
            $"AudioSource enabled={enabled} playing={isPlaying} mute={mute} volume={volume} clip={clip?.name}";
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

        public override string ToString() => $"{name} {color} " + string.Join(" ", floats.Select(f => $"{f.Key}={f.Value:0.##}"));
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Each read returns this same Material, while Unity's Renderer.material gives the renderer
        /// its own copy on first access.
        /// </summary>
        public Material material { get; set; } = new Material();

        public override string ToString() => $"{GetType().Name} enabled={enabled} material={material}";
    }

    public class LineRenderer : Renderer
    {
        private readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];

        public override string ToString() => base.ToString() + $" from {positions[0]} to {positions[1]}";
    }

    public class TextMesh : Component
    {
        public string text { get; set; }

        public override string ToString() => $"TextMesh \"{text}\"";
    }

    public class Sprite : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    // Draws nothing: there is no editor view.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
