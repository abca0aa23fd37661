// Stand-in for the Unity engine's cameras, GUI drawing, textures, sound and animation: nothing is drawn or heard,
// the state is kept for the host to read and transient things print a line.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        /// <summary>Pixels from the bottom left, and the depth in front of the camera in z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Vector3.From(N.Vector3.Transform((position - transform.position).ToNumerics(), N.Quaternion.Inverse(transform.rotation.q)));
            float tan = (float)Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            return new Vector3(Screen.width / 2f * (1 + p.x / (p.z * tan * aspect)), Screen.height / 2f * (1 + p.y / (p.z * tan)), p.z);
        }
    }

    public static class GUI
    {
        /// <summary>What the last frame drew: where, which texture and the rotation around its pivot.</summary>
        public static readonly List<(Rect position, Texture image, float angle)> drawn = new List<(Rect, Texture, float)>();
        internal static float angle;

        public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image, angle)); }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.angle += angle; }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + (clip == null ? "(no clip)" : clip.name)); }
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    /// <summary>Plays a clip that it holds for that clip's length, on scaled time.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;
        float end;

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

        public bool Play(string animation)
        {
            AnimationClip clip;
            if (!clips.TryGetValue(animation, out clip))
            {
                Console.WriteLine("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            playing = animation;
            end = Time.time + clip.length;
            return true;
        }

        public bool isPlaying { get { return playing != null && Time.time < end; } }
        /// <summary>The clip playing now, or null.</summary>
        public string playingClip { get { return isPlaying ? playing : null; } }

        public bool IsPlaying(string name) { return isPlaying && playing == name; }

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }
    }
}
