// Stand-in for the Unity engine (UnityEngine): the Animator (parameters, states with a length,
// animation events sent by name to its object), renderers, sprites and sound holders.
// Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [Serializable]
        public class Event { public float time; public string function; }

        [Serializable]
        public class State { public string name; public float length = 0.5f; public List<Event> events = new List<Event>(); }

        /// <summary>The states a trigger of the same name plays (from the prefab's data).</summary>
        public List<State> states = new List<State>();
        public float speed = 1f;

        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] State current;
        [NonSerialized] float stateTime;
        [NonSerialized] readonly HashSet<Event> fired = new HashSet<Event>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;

        public void SetTrigger(string name)
        {
            State s = states.FirstOrDefault(x => x.name == name);
            // A state still owing an event plays on (it has an exit time); the trigger is dropped.
            if (s == null || (current != null && current.events.Any(e => !fired.Contains(e)))) return;
            current = s;
            stateTime = 0;
            fired.Clear();
        }

        public string CurrentState => current?.name ?? (GetBool("die") ? "die" : GetBool("run") ? "run" : "idle");

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo(CurrentState, current == null ? stateTime : stateTime / Math.Max(current.length, 1e-4f));

        /// <summary>Advances the current state, sends its due events, and returns to idle at its end.</summary>
        public void Update(float deltaTime)
        {
            stateTime += deltaTime * speed;
            if (current == null) return;
            State s = current;
            foreach (var e in s.events.Where(e => e.time <= stateTime && !fired.Contains(e)).ToList())
            {
                fired.Add(e);
                foreach (var c in gameObject.components.ToList()) Engine.Call(c, e.function);
                if (current != s) return;
            }
            if (stateTime >= s.length)
            {
                current = null;
                stateTime = 0;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public float normalizedTime { get; }
        internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
        public bool IsName(string name) => state == name;
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        [NonSerialized] public MaterialPropertyBlock propertyBlock;
        public void SetPropertyBlock(MaterialPropertyBlock block) => propertyBlock = block;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MaterialPropertyBlock
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetColor(string name, Color value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
    }

    /// <summary>A blank placeholder picture that carries a name.</summary>
    public class Sprite : Object { }

    /// <summary>A blank placeholder sound that carries a name; it is 0 s long.</summary>
    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
    }

    public class Canvas : Behaviour { }

    public struct LayerMask { }
}

namespace UnityEngine.Rendering
{
    /// <summary>Imported by MainController; nothing in it is used.</summary>
    internal static class NamespacePlaceholder { }
}
