// Stand-in for the Unity player's loop (not Unity API): whoever drives the game (the start example, a
// test) builds a scene's objects, then steps frames here. A frame runs Awake, Start, Update, the
// Rigidbodies, the tweens, due Invoke calls and coroutines, then LateUpdate, all on scaled time;
// Time.time is the frame's start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Timer
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float rate;
            internal double due;

            internal Timer(MonoBehaviour owner, string method, float delay, float rate)
            {
                this.owner = owner;
                this.method = method;
                this.rate = rate;
                due = Math.Round(now + delay, 6);
            }
        }

        internal sealed class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly IEnumerator steps;
            internal double due;

            internal Routine(MonoBehaviour owner, IEnumerator steps)
            {
                this.owner = owner;
                this.steps = steps;
            }
        }

        internal static double now;
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>Screen points touched in every frame from now on, until changed.</summary>
        public static readonly List<Vector2> Touches = new List<Vector2>();

        /// <summary>What the game asked of the world outside: URLs, ads shown, analytics, scenes loaded.</summary>
        public static readonly List<string> Calls = new List<string>();

        internal static void Call(string what)
        {
            Calls.Add(what);
            Console.WriteLine("[host " + Time.time.ToString("F2") + " s] " + what);
        }

        /// <summary>The key reads as down (GetKeyDown) in the next frame only.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static void Frame(float step = 0.02f)
        {
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            Time.deltaTime = step * Time.timeScale;

            var behaviours = Components<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in behaviours.Where(b => b.started && Runs(b)))
                b.Call("Update");

            foreach (var body in Components<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (var audio in Components<AudioSource>().Where(a => a.isPlaying))
                audio.time += Time.deltaTime;
            Go.Tick();

            foreach (var timer in timers.ToArray())
            {
                if (timer.due > now || !timers.Contains(timer) || !timer.owner.gameObject.activeInHierarchy)
                    continue;
                if (timer.rate > 0)
                    timer.due = Math.Round(timer.due + timer.rate, 6);
                else
                    timers.Remove(timer);
                timer.owner.Call(timer.method);
            }
            foreach (var routine in routines.ToArray())
            {
                if (routine.due > now || !routine.owner.gameObject.activeInHierarchy)
                    continue;
                routines.Remove(routine);
                Resume(routine);
            }

            foreach (var b in behaviours.Where(b => b.started && Runs(b)))
                b.Call("LateUpdate");
            now = Math.Round(now + Time.deltaTime, 6);
        }

        /// <summary>Frames of the given step until that much unscaled time has passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float passed = 0; passed < seconds - step / 2; passed += step)
                Frame(step);
        }

        /// <summary>Back to a fresh start: no objects, no saved settings, time 0 at scale 1.</summary>
        public static void Reset()
        {
            Unload(g => false);
            routines.Clear();
            Go.Clear();
            PlayerPrefs.DeleteAll();
            Touches.Clear();
            Calls.Clear();
            pressed.Clear();
            keysDown.Clear();
            now = 0;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Application.loadedLevelName = "";
            Advertisement.Reset();
            Vungle.Reset();
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return;
            routine.due = Math.Round(now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0), 6);
            routines.Add(routine);
        }

        // Removes every object but those kept, with the timers and coroutines of the removed ones.
        internal static void Unload(Func<GameObject, bool> keep)
        {
            foreach (var g in GameObject.all.Where(g => !keep(g)).ToList())
            {
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
            timers.RemoveAll(t => t.owner.gameObject.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        internal static List<T> Components<T>() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;
    }
}
