// Stand-in for the Unity engine: its small value types, attributes and static services.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color(v.x, v.y, v.z, v.w);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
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

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        /// <summary>max is excluded; max at or below min gives min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the process console, which play.start redirects to a StringWriter so tests can
        /// search it; Unity writes to its own log instead.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Ignores min and max, whereas Unity's attribute keeps them as fields for the inspector.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Host.buttons.Contains(button);
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Host.scene; }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            Host.pending = index < Host.scenes.Length ? index : -1;
        }

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public enum FullScreenMovieControlMode
    {
        Minimal
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs the path, whereas Unity plays the movie full-screen on handheld devices.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color background, FullScreenMovieControlMode mode)
        {
            Debug.Log("movie: " + path);
        }
    }
}
