// Stand-in for Unity's assets and the components the game's scripts use. There is no renderer,
// audio device or physics step: these keep their values, and the host delivers contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>There is no art here: a blank placeholder named by its path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Plays nothing and prints the clip's name, where Unity would play the sound.
            Debug.Log("Sound: " + clip.name);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TrailRenderer : Component
    {
        public AnimationCurve widthCurve;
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

    public class AnimationCurve
    {
        public List<Keyframe> keys = new List<Keyframe>();

        public int AddKey(float time, float value)
        {
            // Appends the key without sorting and accepts a time already in use. Unity keeps keys
            // sorted by time and returns -1 when a key already exists at that time.
            keys.Add(new Keyframe(time, value));
            return keys.Count - 1;
        }
    }

    public class ParticleSystem : Component
    {
        public MainModule main;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public struct MainModule
        {
            public float duration;
            public MinMaxCurve startLifetime;
        }

        public struct MinMaxCurve
        {
            public float constant;
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyType2D bodyType;

        /// <summary>An impulse on a mass of 1: the force adds to the velocity.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class Mesh : Object
    {
        public Vector3[] normals;
        internal List<int[]> subMeshes = new List<int[]>();

        public int subMeshCount => subMeshes.Count;

        public int[] GetTriangles(int submesh)
        {
            return (int[])subMeshes[submesh].Clone();
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            while (subMeshes.Count <= submesh)
                subMeshes.Add(null);
            subMeshes[submesh] = triangles;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        Mesh instance;

        /// <summary>This object's own copy of sharedMesh, made on first use.</summary>
        public Mesh mesh
        {
            get
            {
                if (instance == null)
                    instance = new Mesh { normals = (Vector3[])sharedMesh.normals.Clone(), subMeshes = sharedMesh.subMeshes.Select(t => (int[])t.Clone()).ToList() };
                return instance;
            }
        }
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // Unlike Unity's JsonUtility, which writes only serializable fields, System.Text.Json
            // here also writes public properties.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        /// <summary>Malformed text throws ArgumentException, as Unity's does.</summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }
}
