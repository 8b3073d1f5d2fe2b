// A stand-in for the Unity engine: physics, input, time, the console and the application.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        // The nearest collider of an active object along the ray, within the distance and the layer mask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float nearest = maxDistance;
            foreach (GameObject go in GameObject.Active())
                foreach (Collider collider in go.components.OfType<Collider>())
                {
                    Vector3 toCentre = collider.transform.position - origin;
                    float along = Vector3.Dot(toCentre, direction);
                    float distance = along - MathF.Sqrt(collider.radius * collider.radius - toCentre.sqrMagnitude + along * along);
                    // A miss gives NaN; a ray that starts inside a collider does not hit it.
                    if ((layerMask & (1 << go.layer)) != 0 && distance >= 0 && distance <= nearest)
                    {
                        nearest = distance;
                        hitInfo = new RaycastHit { point = origin + direction * distance, collider = collider };
                    }
                }
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode { Escape, F }

    public static class Input
    {
        // The host holds keys (by KeyCode name) and buttons frame by frame; going down and coming up follow.
        public static HashSet<string> held = new HashSet<string>();
        public static Vector3 mousePosition;
        static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>(), now = new HashSet<string>();

        internal static void NextFrame()
        {
            down = new HashSet<string>(held.Except(now));
            up = new HashSet<string>(now.Except(held));
            now = new HashSet<string>(held);
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButton(string buttonName) => now.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static bool showCursor = true;
        public static int width = 640, height = 480;
    }

    public static class Application
    {
        // No scene is loaded: the level asked for, and whether quitting was, are recorded.
        public static string loadedLevelName;
        public static bool quitRequested;
        public static void LoadLevel(string name) { loadedLevelName = name; }
        public static void Quit() { quitRequested = true; }

        // The engine's frame loop, one frame a call.
        public static void RunFrame()
        {
            Input.NextFrame();
            Time.time += Time.deltaTime;
            MonoBehaviour.RunFrame();
        }
    }

    public static class Debug
    {
        static object last;

        // As the editor's console with Collapse on, a message said again at once is written once.
        public static void Log(object message)
        {
            if (!Equals(message, last)) Console.WriteLine(message);
            last = message;
        }

        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
