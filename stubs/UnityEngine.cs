// Stand-in for the Unity engine: the members GameLoop calls, and Step, one frame for a host.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {
    public enum KeyCode { A, E, T, L, Q, M, Y, Z, G, F, D, P, Escape }

    public class MonoBehaviour {
        public object component;
        IEnumerator routine;
        float wait;

        public T GetComponent<T>() => (T)component;

        /// <summary>
        /// Keeps a single routine and replaces any earlier one, unlike Unity, which runs many
        /// coroutines at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            this.routine = routine;
            wait = routine.MoveNext() && routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }

        void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);

        public void Step(float deltaTime, KeyCode? down) {
            Time.deltaTime = deltaTime;
            Input.down = down;
            if (routine == null) {
                Call("Start");
            } else if ((wait -= deltaTime) <= 0f) {
                StartCoroutine(routine);
            }
            Call("Update");
        }
    }

    public class AudioSource {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds(float seconds) { public float seconds = seconds; }

    public class WaitForEndOfFrame { }

    public static class Input {
        public static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Random {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle();
    }

    public static class Mathf {
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static bool Approximately(float a, float b) => Math.Abs(a - b) < 1e-6f;
    }

    public static class Time { public static float deltaTime; }
}

namespace UnityEngine.UI {
    public class Text { public string text = ""; }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Action<int> loader;
        /// <summary>
        /// Loads at once by calling loader, unlike Unity, which finishes the load on the next
        /// frame.
        /// </summary>
        public static void LoadScene(int index) => loader(index);
    }
}
