// Stands in for the Unity engine: time, input, logging and the player's settings, set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float time { get; set; }
    }

    public enum KeyCode
    {
        Mouse0,
        Mouse1,
        F,
        P,
        LeftControl
    }

    public static class Input
    {
        /// <summary>
        /// The keys that went down in this frame; the host fills and clears it.
        /// </summary>
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Pauses the editor; a built player, which this is, goes on.
        /// </summary>
        public static void Break()
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// There is no editor here: the scripts always run in the player.
        /// </summary>
        public static bool isPlaying
        {
            get { return true; }
        }
    }

    public class Texture2D : Object
    {
    }

    public enum CursorMode
    {
        ForceSoftware
    }

    public static class Cursor
    {
        /// <summary>
        /// The console has no pointer picture to change.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
