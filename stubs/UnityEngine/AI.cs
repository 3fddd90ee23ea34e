// Stand-in for the Unity engine (UnityEngine.AI and UnityEngine.SceneManagement): a NavMeshAgent
// that goes straight to its destination (no obstacles), and scenes registered by name and rebuilt
// on LoadScene. Written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public struct NavMeshHit { public Vector3 position; }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration;
        public float stoppingDistance;
        public bool isStopped;
        [NonSerialized] Vector3? destination;

        public bool isOnNavMesh => enabled && gameObject.activeInHierarchy;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public void ResetPath() => destination = null;

        /// <summary>True when something blocks the straight line; the stand-in has no obstacles.</summary>
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = targetPosition };
            return false;
        }

        internal void Move(float deltaTime)
        {
            if (!destination.HasValue || isStopped) return;
            Vector3 pos = transform.position;
            Vector3 target = new Vector3(destination.Value.x, pos.y, destination.Value.z);
            float distance = Vector3.Distance(pos, target);
            // Stops a little inside the stopping distance, as a real agent's braking does.
            float stop = Math.Max(0f, stoppingDistance - 0.05f);
            if (distance <= stop) return;
            transform.position = Vector3.MoveTowards(pos, target, Math.Min(speed * deltaTime, distance - stop));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active = "", pending;

        /// <summary>The player registers how each scene is built.</summary>
        public static void Register(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Loads at once between frames; during a frame, at its end (as Unity does).</summary>
        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
            pending = name;
            if (!Engine.InFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            Engine.Clear();
            Engine.BeginScene();
            builders[active]();
            Engine.EndScene();
        }
    }
}
