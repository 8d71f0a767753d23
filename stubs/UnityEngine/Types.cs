// Stand-in of the Unity engine, not Unity itself: the value types, input, time, sound, sprite and
// UI members that the game's scripts call. AudioSource.Play writes the clip on the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public enum KeyCode { Return, Escape, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s per frame; in Unity it is the measured duration of the last frame.
        /// </summary>
        public static float deltaTime { get { return StandIn.DeltaTime; } }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return StandIn.Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return StandIn.Up.Contains(key); }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { StandIn.Ended = true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public void Play() { Console.WriteLine("[sound] " + (clip == null ? "" : clip.name)); }
        /// <summary>
        /// Does nothing here, while Unity stops the source's playback; volume is only stored.
        /// </summary>
        public void Stop() { }
    }

    // Plays its first state from the start; a state that the host gave a length ends once, and
    // then sends its event, if it has one, to the behaviours of its object.
    public class Animator : Behaviour
    {
        internal List<StandIn.State> States = new List<StandIn.State>();
        StandIn.State Current;
        float StateTime;
        bool Ended;

        public void Play(string stateName)
        {
            Current = States.Find(s => s.Name == stateName);
            StateTime = 0;
            Ended = false;
        }
        internal void Step()
        {
            if (Current == null && States.Count > 0) { Play(States[0].Name); }
            if (Current == null || Ended) { return; }
            StateTime += Time.deltaTime;
            if (Current.Length > 0 && StateTime >= Current.Length)
            {
                Ended = true;
                if (Current.Event == null) { return; }
                foreach (Component c in gameObject.Components.ToArray()) { StandIn.Send(c, Current.Event); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { StandIn.NextScene = sceneName; }
    }
}
