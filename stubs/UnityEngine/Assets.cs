// Stand-in for Unity's downloads, assets and rendering components: WWW over http and file://,
// Resources and asset bundles (blank placeholder objects, as the art is missing), textures, the
// stand-in camera behind WebCamTexture, and the components the scripts read and write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>Fetched when constructed, so runs repeat; isDone is then true.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        AssetBundle bundle;

        public byte[] bytes { get; } = Array.Empty<byte>();
        public string error { get; }
        public bool isDone => true;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                else
                {
                    HttpResponseMessage r = http.GetAsync(url).Result;
                    if (r.IsSuccessStatusCode) bytes = r.Content.ReadAsByteArrayAsync().Result;
                    else error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Wraps the raw bytes without decoding them, unlike Unity, which decodes PNG or JPG data
        /// into a texture's pixels.
        /// </summary>
        public Texture2D texture => new Texture2D(bytes);
        public AssetBundle assetBundle =>
            error != null ? null : bundle ??= new AssetBundle(Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath));
    }

    public class AssetBundle : Object
    {
        internal AssetBundle(string name) { mainAsset = new GameObject(name, false); }

        public Object mainAsset { get; private set; }
        /// <summary>
        /// The argument is ignored here; in Unity, true also destroys the objects loaded from the
        /// bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => mainAsset = null;
    }

    public static class Resources
    {
        /// <summary>
        /// Gives a new blank object for any path and never null, unlike Unity, which returns null
        /// when no asset is at the path.
        /// </summary>
        public static Object Load(string path) => new GameObject(path.Split('/').Last(), false);
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        readonly byte[] data;
        internal Texture2D(byte[] data) { this.data = data; }
        public override string ToString() => "Texture2D(" + data.Length + " bytes)";
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        readonly string deviceName;

        /// <summary>One stand-in camera.</summary>
        public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "StandInCamera" } };

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
        }

        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => "WebCamTexture(" + deviceName + (isPlaying ? ", playing)" : ", stopped)");
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
        public override string ToString() => "Renderer(" + (material.mainTexture?.ToString() ?? "no texture") + ")";
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public override string ToString() => "TextMesh \"" + text + "\"";
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public override string ToString() => "Animator(" + string.Join(", ", bools.Select(b => b.Key + "=" + b.Value)) + ")";
    }

    public class Collider : Component { }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest active Collider on the ray, each tested as a sphere of half its largest scale.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null))
            {
                Vector3 s = g.transform.lossyScale;
                float r = 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                Vector3 oc = g.transform.position - origin;
                float t = Vector3.Dot(oc, d), h = oc.sqrMagnitude - t * t;
                if (r == 0 || h > r * r) continue;
                // A ray that starts inside a sphere hits it at distance 0, unlike Unity, where a
                // ray does not detect a collider its origin is inside.
                float half = MathF.Sqrt(r * r - h), far = t + half, near = Math.Max(0, t - half);
                if (far < 0 || (hitInfo.transform != null && near >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { transform = g.transform, distance = near };
            }
            return hitInfo.transform != null;
        }
    }
}
