// Stand-in for the Unity engine, which is not here: the frame loop and taps (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<(MonoBehaviour behaviour, string method, float time)> invokes =
            new List<(MonoBehaviour behaviour, string method, float time)>();

        /// <summary>Start for scripts not yet started, then Update, on active objects; then the due Invokes.</summary>
        public static void Frame(float deltaTime)
        {
            // Unlike Unity, where the engine sets both times from the real frame time, they change
            // here only by the deltaTime passed in, so a test's "wait" moves the clock exactly
            // that far.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> unstarted;
            while ((unstarted = ActiveBehaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in unstarted)
                {
                    if (behaviour != null && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.started = true;
                        behaviour.Send("Start");
                    }
                }
            }

            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (behaviour != null && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send("Update");
                }
            }

            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.behaviour != null)
                {
                    due.behaviour.Send(due.method);
                }
            }
        }

        /// <summary>A tap: OnPointerClick of the object's event triggers.</summary>
        public static void Click(GameObject target)
        {
            foreach (EventTrigger trigger in target.components.OfType<EventTrigger>().ToList())
            {
                try
                {
                    trigger.OnPointerClick(new PointerEventData());
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                }
            }
        }

        /// <summary>
        /// The active object at a path whose first segment is a root; "name[n]" takes the n-th, from
        /// 0, of same-named siblings. Null when there is none.
        /// </summary>
        public static GameObject Find(string path)
        {
            IEnumerable<GameObject> candidates = roots;
            GameObject found = null;
            foreach (string part in path.Split('/'))
            {
                Match match = Regex.Match(part, @"^(.*?)(?:\[(\d+)\])?$");
                found = candidates.Where(g => g.activeSelf && g.name == match.Groups[1].Value)
                    .ElementAtOrDefault(match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0);
                if (found is null)
                {
                    return null;
                }

                candidates = found.transform.children.Select(child => child.gameObject);
            }

            return found;
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            return roots.ToList().SelectMany(root => root.Tree()).Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}
