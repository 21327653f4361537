// Stand-in for the Unity engine's components and assets (UnityEngine): Animator keeps its
// parameters, AudioSource its clip and playing state (no sound output), renderers, sprites,
// materials, textures and cameras their values (nothing is drawn), and Social hands on to the
// active social platform.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0; }
        /// <summary>A trigger is a bool parameter that stays set until the state machine uses it.</summary>
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
        /// <summary>A unit quad scaled by the transform, around its position.</summary>
        public Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        readonly byte[] data;
        internal Texture2D(byte[] data) { this.data = data; }
        public byte[] GetRawTextureData() { return data; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    /// <summary>3D collider, as NGUI buttons carry.</summary>
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

// Placeholders so that the scripts' using directives resolve; the scripts use nothing from them.
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class Placeholder { } }
namespace UnityEngine.UI { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
