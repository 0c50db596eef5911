// Stand-in for the Unity engine's cameras, renderers, materials, textures, particles, audio, animation, WWWForm and
// editor attributes: plain, they keep their settings (no renderer or sound here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Any name gives a new shader here, unlike Unity, where Find returns null when no
            // shader has that name.
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        /// <summary>
        /// The shader argument is ignored here, while in Unity the new material uses that shader.
        /// </summary>
        public Material(Shader shader)
        {
        }
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        // No renderer: an empty image.
        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        // The clips played one-shot, in order (no sound here).
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    // The clips hold no frames, so a clip is over as soon as it has started: IsPlaying is false.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// An unknown name creates and keeps a new state here, where Unity gives null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    states[name] = state = new AnimationState();
                }
                return state;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState();
        }

        /// <summary>
        /// Returns true for any name, even with no clip added, while Unity returns false when the
        /// animation cannot be played.
        /// </summary>
        public bool Play(string animation)
        {
            return true;
        }

        public bool Play(string animation, PlayMode mode)
        {
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
        }

        public void Stop()
        {
        }

        public bool IsPlaying(string name)
        {
            return false;
        }
    }

    // Keeps its fields; ToString (the stand-in's) shows them, e.g. "message=Hi image=(0 bytes)".
    public class WWWForm
    {
        List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(fieldName + "=" + value);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            fields.Add(fieldName + "=(" + contents.Length + " bytes)");
        }

        public override string ToString()
        {
            return string.Join(" ", fields);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
