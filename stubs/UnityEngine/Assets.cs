// Stand-in for the Unity engine's assets and the components that play or draw them: Sprite,
// Texture2D, AudioClip, AudioSource, Animator, SpriteRenderer. Placeholder art has no pixels.
using System;
using Stubs;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public byte[] bytes;
    }

    public class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        /// <summary>A sprite of that region at that many pixels per unit; it takes the texture's name.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite
        {
            name = texture.name,
            bounds = new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) },
        };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else Device.Print("sound " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;

        // Nothing is drawn, so playing a state changes nothing that shows.
        public static int StringToHash(string name) => name.GetHashCode();
        public void Play(int stateNameHash) { }
        public void Play(int stateNameHash, int layer, float normalizedTime) { }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }
}
