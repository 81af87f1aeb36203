// Stand-in for the Unity engine's cameras, physics and media components (Camera, Ray, Physics,
// RaycastHit, Collider, BoxCollider, Collision, Rigidbody, Light, AudioSource). There is no simulation:
// Host moves each Rigidbody by its velocity, the driver delivers collisions and triggers as messages,
// and a ray from a screen point runs along +z and hits the nearest BoxCollider it passes through.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Host.Components<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var box in Host.Components<BoxCollider>())
            {
                Vector3 p = box.transform.position, half = box.size * 0.5f;
                float distance = p.z - half.z - ray.origin.z;
                if (Math.Abs(ray.origin.x - p.x) > half.x || Math.Abs(ray.origin.y - p.y) > half.y
                    || p.z + half.z < ray.origin.z || distance >= nearest)
                    continue;
                nearest = distance;
                hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    /// <summary>Made by the driver for an OnCollisionEnter message: the other object and the point of contact.</summary>
    public class Collision
    {
        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point } };
        }

        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float time;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
