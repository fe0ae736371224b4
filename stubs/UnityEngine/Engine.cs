// Stand-in for the Unity player loop: what the engine does between the scripts' callbacks (waking
// behaviours, frames, coroutines, Invoke, destruction, scene loads), plus the calls a host needs to
// drive it and read what happened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<GameObject> pending_destroy = new List<GameObject>();
        internal static double time;
        internal static long frame;
        static bool building;
        static int pending_scene = -1;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        /// <summary>What the engine recorded: sounds, ads, URLs, scene loads, exceptions.</summary>
        public static readonly List<string> records = new List<string>();
        /// <summary>Every exception a callback, coroutine or Invoke threw.</summary>
        public static readonly List<string> exceptions = new List<string>();

        public static double game_time { get { return time; } }

        public static void record(string what) { records.Add(what); }

        public static List<string> take_records()
        {
            List<string> taken = new List<string>(records);
            records.Clear();
            return taken;
        }

        /// <summary>The host registers the builder of the scene that LoadScene(index) builds.</summary>
        public static void register_scene(int index, Action builder) { scenes[index] = builder; }

        /// <summary>Forgets every object, coroutine, Invoke, touch and record.</summary>
        public static void reset()
        {
            foreach (GameObject go in objects.ToArray()) mark_destroyed(go);
            coroutines.Clear();
            invokes.Clear();
            pending_destroy.Clear();
            records.Clear();
            exceptions.Clear();
            Input.set_touch(null);
            pending_scene = -1;
            time = 0;
            frame = 0;
        }

        public static void load_scene(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept_across_loads) destroy_now(go);
            record("scene " + index + " loaded");
            List<GameObject> before = new List<GameObject>(objects);
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (!before.Contains(go) && go.transform.parent == null) refresh(go);
        }

        internal static void request_scene(int index) { pending_scene = index; }

        /// <summary>One frame of dt seconds: Start, Update, Invoke, coroutines, destruction, scene load.</summary>
        public static void step_frame(float dt)
        {
            Time.deltaTime = dt;
            time += dt;
            frame++;
            List<MonoBehaviour> live = live_behaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.live && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
                if (mb.live && mb.started && !mb.destroyed) call(mb, "Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > time + 1e-6) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c) || c.yielded_frame >= frame || c.resume_at > time + 1e-6) continue;
                coroutines.Remove(c);
                advance(c);
            }
            foreach (GameObject go in pending_destroy.ToArray()) destroy_now(go);
            pending_destroy.Clear();
            if (pending_scene >= 0)
            {
                int index = pending_scene;
                pending_scene = -1;
                load_scene(index);
            }
        }

        static List<MonoBehaviour> live_behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) found.Add(mb);
            return found;
        }

        // Runs a coroutine to its next yield.
        internal static void advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { log(e, c.owner.GetType().Name + " coroutine"); return; }
            if (!more) return;
            c.yielded_frame = frame;
            // Only WaitForSeconds delays resumption by its seconds; any other yielded value,
            // including a nested coroutine, resumes on the next frame. Unity instead waits for a
            // nested coroutine to finish.
            c.resume_at = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            coroutines.Add(c);
        }

        /// <summary>Brings every behaviour under go in step with whether it is live now.</summary>
        internal static void refresh(GameObject go)
        {
            if (building) return;
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            collect(go, found);
            foreach (MonoBehaviour mb in found) sync(mb);
        }

        static void collect(GameObject go, List<MonoBehaviour> found)
        {
            foreach (Component c in go.components)
                if (c is MonoBehaviour mb) found.Add(mb);
            foreach (Transform child in go.transform.children.ToArray())
                collect(child.gameObject, found);
        }

        static void sync(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                call(mb, "Awake");
            }
            bool should_live = mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
            if (should_live && !mb.live)
            {
                mb.live = true;
                call(mb, "OnEnable");
            }
            else if (!should_live && mb.live)
            {
                mb.live = false;
                if (!mb.gameObject.activeInHierarchy) coroutines.RemoveAll(c => c.owner == mb);
                call(mb, "OnDisable");
            }
        }

        static void destroy_now(GameObject go)
        {
            if (go.destroyed) return;
            go.active_self = false;
            refresh(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            // Destruction runs OnDisable through refresh but never OnDestroy, which Unity calls on
            // each destroyed behaviour that had awoken.
            mark_destroyed(go);
        }

        static void mark_destroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            coroutines.RemoveAll(c => c.owner.gameObject == go);
            foreach (Transform child in go.transform.children) mark_destroyed(child.gameObject);
        }

        static void call(MonoBehaviour mb, string method)
        {
            MethodInfo m = null;
            for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { log(e.InnerException, mb.GetType().Name + "." + method); }
        }

        public static void log(Exception e, string where)
        {
            string line = "exception in " + where + ": " + e.GetType().Name + ": " + e.Message;
            exceptions.Add(line + "\n" + e.StackTrace);
            records.Add(line);
        }
    }
}
