// Stand-in for the Unity engine's components and assets (renderers, materials, textures, texts,
// colliders, rigidbodies, audio, camera, light): they keep the state the game's scripts set and
// read. Not the engine: nothing is drawn, played or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Font : Object { }
    public class GUISkin : Object { }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : new Color(1, 1, 1, 1); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        bool ownMaterial;

        /// <summary>The renderer's own copy of its material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = false; }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Font font;
        public Vector2 pixelOffset;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>True when the screen point lies in the pixel inset, placed at the object's viewport position.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            Rect r = pixelInset;
            r.x += p.x * Screen.width;
            r.y += p.y * Screen.height;
            return r.Contains(new Vector2(screenPosition.x, screenPosition.y));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct WheelHit { }

    /// <summary>Its rpm and ground contact are state the host sets.</summary>
    public class WheelCollider : Collider
    {
        public float motorTorque, steerAngle, rpm;
        public bool isGrounded = true;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            return isGrounded;
        }
    }

    /// <summary>Keeps its state; no motion is simulated.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float drag, angularDrag = 0.05f, mass = 1f;
        public bool isKinematic;

        /// <summary>Pushes away from the centre, falling off with distance to nothing at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float falloff = 1f - away.magnitude / explosionRadius;
            if (falloff > 0) velocity = velocity + (away.normalized + Vector3.up * upwardsModifier / explosionRadius) * (explosionForce * falloff / mass);
        }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public bool hdr;

        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.scene.Where(g => g.activeSelf && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * new Vector3(0, 0, 1)); }
    }

    public class Light : Behaviour
    {
        public float shadowStrength = 1f, shadowBias, shadowSoftness, shadowSoftnessFade;
    }
}
