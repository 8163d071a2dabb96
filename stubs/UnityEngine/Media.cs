// Stand-in for the Unity engine: renderers, materials, shaders, cameras, sound, particles and
// animation curves. Nothing is drawn or heard; they hold the state that the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Shader : Object
    {
        static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (!shaders.ContainsKey(name))
            {
                shaders[name] = new Shader { name = name };
            }
            return shaders[name];
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Shader shader;
        public Vector2 mainTextureOffset;

        public override string ToString() => name + " " + (shader == null ? "no shader" : shader.name) + " " + color + " offset " + mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material own;

        // The renderer's own material, made on first use.
        public Material material
        {
            get { return own ?? (own = new Material { name = gameObject.name + " (Instance)" }); }
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    // Emits one particle a frame at its position while emission is on and its object is active,
    // up to 100; the particles do not move by themselves.
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
        }

        public bool enableEmission;
        List<Particle> particles = new List<Particle>();

        public int particleCount => particles.Count;

        internal void Emit()
        {
            if (enableEmission && particles.Count < 100)
            {
                particles.Add(new Particle { position = transform.position });
            }
        }

        public int GetParticles(Particle[] output)
        {
            int count = Math.Min(output.Length, particles.Count);
            particles.CopyTo(0, output, 0, count);
            return count;
        }

        public void SetParticles(Particle[] input, int size)
        {
            particles = input.Take(size).ToList();
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Linear between keys, held at the first and last key outside them.
    public class AnimationCurve
    {
        Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys.OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
