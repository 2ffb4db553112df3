// Stand-in for Unity's audio, animation and physics components, and Physics.SphereCast: only the
// members that the game's scripts and the host call. Nothing is heard or drawn.
using System.Linq;

namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying;
        /// <summary>
        /// Seconds played since the clip last started.
        /// </summary>
        internal float time;

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state last played.
        /// </summary>
        internal string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    /// <summary>
    /// For the sphere cast every collider counts as a sphere of radius 1 about its object.
    /// </summary>
    public class Collider : Behaviour
    {
        internal const float radius = 1;
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// Sweeps a sphere from origin along direction up to maxDistance; the nearest enabled
        /// collider of an active object that it touches fills hitInfo. Colliders that the sphere
        /// already touches at its start are passed over, as in Unity.
        /// </summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 unit = direction * (1 / System.MathF.Sqrt(Vector3.Dot(direction, direction)));
            foreach (Collider collider in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled))
            {
                Vector3 centre = collider.transform.position;
                Vector3 away = origin - centre;
                float reach = radius + Collider.radius;
                float along = Vector3.Dot(away, unit);
                float square = along * along - (Vector3.Dot(away, away) - reach * reach);
                float distance = -along - System.MathF.Sqrt(square);
                if (square < 0 || distance < 0 || distance > maxDistance || distance >= hitInfo.distance)
                {
                    continue;
                }
                Vector3 toSphere = origin + unit * distance - centre;
                hitInfo = new RaycastHit { collider = collider, point = centre + toSphere * (Collider.radius / reach), distance = distance };
            }
            return hitInfo.collider != null;
        }
    }
}
