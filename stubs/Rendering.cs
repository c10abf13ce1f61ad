// Stand-in for the Unity engine: cameras, renderers, materials, textures, lights, sound, resources and
// WWW. Nothing is drawn or heard; the state that scripts set and read is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using StandIn;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                return Engine.ActiveObjects().Where(g => g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float Tangent { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        // The direction, in the camera's own space, through a point of the viewport (0..1).
        Vector3 LocalDirection(float vx, float vy)
        {
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((vx * 2 - 1) * Tangent * aspect, (vy * 2 - 1) * Tangent, 1);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = LocalDirection(position.x / Screen.width, position.y / Screen.height);
            return new Ray(transform.position, transform.TransformDirection(local));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + transform.TransformDirection(LocalDirection(position.x, position.y) * position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = (float)Screen.width / Screen.height;
            float vx = (local.x / local.z / (Tangent * aspect) + 1) / 2, vy = (local.y / local.z / Tangent + 1) / 2;
            return new Vector3(vx * Screen.width, vy * Screen.height, local.z);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGBA32, DXT1 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from a PNG's header; anything else leaves the texture as it was.
        public bool LoadImage(byte[] data)
        {
            // A JPG returns false in this stub, unlike Unity, whose LoadImage also decodes JPG
            // data and replaces the pixels.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [NonSerialized] bool ownMaterial;
        Material shared;

        public Material sharedMaterial { get { return shared; } set { shared = value; ownMaterial = false; } }

        // The first read gives this renderer its own copy of the material, as Unity does.
        public Material material
        {
            get
            {
                if (!ownMaterial && shared != null)
                {
                    shared = new Material(shared) { name = shared.name + " (Instance)" };
                    ownMaterial = true;
                }
                return shared;
            }
            set { shared = value; ownMaterial = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true forever once Play runs, whereas Unity clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Resource(path); }
        public static T Load<T>(string path) where T : Object { return Engine.Resource(path) as T; }
    }

    public class WWW : IDisposable
    {
        public string url { get; }
        public byte[] bytes { get; }
        public string error { get; }

        // Reads a file:// or plain path, or fetches over http(s); the answer is there at once.
        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (var client = new HttpClient())
                    {
                        bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
                    }
                }
                else
                {
                    bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

        public void Dispose() { }
    }
}
