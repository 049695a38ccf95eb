// Stand-in for the Unity engine: assets, the components that the scripts use, the camera and
// raycasts. What a player would see or hear is written as a line through Player.Say.
using System;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        private Material shown;

        public Material material
        {
            get => shown ??= new Material { name = "Default-Material" };
            set
            {
                shown = value;
                Show("material", value);
            }
        }

        public int sortingOrder { get; set; }

        // Copies made by Instantiate are left out: the scenery makes thousands of them.
        internal void Show(string what, Object value)
        {
            if (!gameObject.copied)
            {
                Player.Say(gameObject.name + ": " + what + " " + value?.name);
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        private Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                Show("sprite", value);
            }
        }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() => Player.Say(gameObject.name + ": particles");
    }

    public sealed class Animator : Component
    {
        public void SetTrigger(string name) => Player.Say(gameObject.name + ": trigger " + name);
    }

    public sealed class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void Play() => Player.Say("sound " + clip.name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Player.Say("sound " + clip.name);
    }

    // The box that a ray must hit, centred on the object's position.
    public sealed class BoxCollider : Component
    {
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
    }

    // An orthographic camera looking along +z at a screen of 1280 x 720 pixels, 72 pixels to a
    // unit, with pixel (0, 0) at the bottom left.
    public sealed class Camera : Component
    {
        private const float Width = 1280f;
        private const float Height = 720f;
        private const float PixelsPerUnit = 72f;

        public static Camera main => Player.objects.Find(o => o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Ray { origin = new Vector3(at.x + (position.x - Width / 2) / PixelsPerUnit, at.y + (position.y - Height / 2) / PixelsPerUnit, at.z) };
        }
    }

    // A ray along +z.
    public struct Ray
    {
        internal Vector3 origin;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        // Hits the nearest collider ahead of the ray whose box holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Transform nearest = null;
            foreach (GameObject o in Player.objects)
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null)
                {
                    continue;
                }
                Vector3 at = o.transform.position;
                if (at.z >= ray.origin.z && Math.Abs(ray.origin.x - at.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - at.y) <= box.size.y / 2
                    && (nearest == null || at.z < nearest.position.z))
                {
                    nearest = o.transform;
                }
            }
            if (nearest == null)
            {
                return false;
            }
            hitInfo = new RaycastHit { point = new Vector3(ray.origin.x, ray.origin.y, nearest.position.z), transform = nearest };
            return true;
        }
    }
}
