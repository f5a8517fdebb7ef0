// Stand-in for the rest of the Unity engine API that the scripts call: logging, maths, rendering
// assets, audio, screen, animation and the serialization attributes.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Unlike Unity, which returns false when there is no clip and clears isPlaying when
        /// playback ends, this stub always returns true and isPlaying stays true.
        /// </summary>
        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }
}
