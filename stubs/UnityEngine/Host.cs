// Stands in for the Unity engine (no registry serves it): the host's own part, which the example
// and the tests play: the scene, the frame's input and one frame step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public double resumeAt;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            Time.timeScale = 1;
            Time.now = 0;
        }

        /// <summary>
        /// One frame of that many seconds with that key pressed and those mouse axes: Start once on
        /// each active object's enabled scripts, then Update, then LateUpdate, then the coroutines
        /// whose wait is over, then removal of destroyed objects with their children.
        /// </summary>
        public static void Frame(float seconds, KeyCode? key = null, float mouseX = 0, float mouseY = 0)
        {
            Input.key = key;
            Input.mouseX = mouseX;
            Input.mouseY = mouseY;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;

            var scripts = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var script in scripts) script.Call("LateUpdate");
            foreach (var routine in routines.Where(r => r.resumeAt <= Time.now).ToList()) Step(routine);
            foreach (var obj in objects.Where(o => o.destroyed).ToList()) Remove(obj);
        }

        internal static void Step(Routine routine)
        {
            if (routine.steps.MoveNext()) routine.resumeAt = Time.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else routines.Remove(routine);
        }

        private static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            foreach (var child in obj.transform.children) Remove(child.gameObject);
        }
    }
}
