// Stand-in for the Unity engine: input, screen, camera, light, sound and the application. The
// input reports the state that the host sets for the current frame.
using System.Reflection;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>Stand-in only: the host's input for the current frame.</summary>
        public static Touch[] touches = new Touch[0];
        public static bool mouseButton;
        public static float mouseX, mouseY;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseButton;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0f;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() is Camera c && c.enabled)
                        return c;
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays no sound: Play logs the clip's name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            MonoBehaviour.print("♪ " + (clip ? clip.name : "(no clip)"));
        }
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// The running program's version.
        /// </summary>
        public static string version
        {
            get { return Assembly.GetEntryAssembly()?.GetName().Version?.ToString(); }
        }
    }
}
