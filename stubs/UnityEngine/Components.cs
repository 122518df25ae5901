// A plain stand-in for the game engine: assets, audio, animation, camera, renderer and UI components, kept as
// plain state because there is no sound card or renderer here; and the input events of the event system.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        bool playing, paused;
        public bool isPlaying => playing && !paused;

        public void Play() { playing = true; paused = false; }
        public void Stop() => playing = false;
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
        public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip?.name);
    }

    public class Animation : Component
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Camera : Component
    {
        public int cullingMask = -1;
    }

    public class MeshRenderer : Component
    {
        public Material material;
        /// <summary>One slot with material: there are no per-object material copies here.</summary>
        public Material sharedMaterial { get => material; set => material = value; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, delta;
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
