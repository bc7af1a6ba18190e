// Stand-in for the Unity engine's rendering, sound and physics components (UnityEngine). Nothing is
// drawn and no physics is simulated: the host delivers collisions and triggers as messages. Only the
// members that the game's scripts call, and the shared mesh and clip that the host sets.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Color[] colors;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        Mesh own;

        /// <summary>This filter's own copy of the shared mesh, as in the engine.</summary>
        public Mesh mesh { get { return own ?? (own = new Mesh { vertices = sharedMesh.vertices }); } }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        /// <summary>Sound is a device: the clip's name goes to standard output.</summary>
        public void Play() { Console.WriteLine("sound: " + clip.name); }
    }

    public class Camera : Component
    {
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

        /// <summary>A screen point stands for the world point (x, y) in front of the camera.</summary>
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1)); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum ForceMode { Impulse = 1 }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public Vector3 velocity;

        /// <summary>An impulse on a body of mass 1 adds to its velocity.</summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }

        /// <summary>A ray hits where it meets the board's plane z = 0.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            float t = -ray.origin.z / ray.direction.z;
            hitInfo = new RaycastHit { point = ray.origin + ray.direction * t };
            return t >= 0;
        }
    }
}
