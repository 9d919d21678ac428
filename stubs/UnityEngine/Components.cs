// Plain stand-in for the engine: the built-in components the game's scripts call. Art is blank:
// textures and clips are named placeholders. No physics, rendering or navigation mesh.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 × 768 here; Unity reports the actual screen size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        // The element's rectangle on screen: its viewport position times the screen size, plus its
        // pixelInset.
        public Rect screenRect => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

        // Geometric, whether shown or not.
        public bool HitTest(Vector3 screenPosition)
        {
            Rect r = screenRect;
            return screenPosition.x >= r.x && screenPosition.x <= r.x + r.width
                && screenPosition.y >= r.y && screenPosition.y <= r.y + r.height;
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Prints the clip's name, or nothing while the listener volume is 0, instead of playing
        /// audio as Unity does.
        /// </summary>
        public void Play() => PlayOneShot(clip);
        /// <summary>
        /// Does nothing here; in Unity it stops the source's playback.
        /// </summary>
        public void Stop() { }

        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0)
                Engine.Out.WriteLine("sound: " + clip?.name);
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class Collider : Component { }

    // rpm is a plain value that only a test sets.
    public class WheelCollider : Collider
    {
        public float rpm, motorTorque, steerAngle, radius, suspensionDistance;
        public Vector3 center;

        public bool GetGroundHit(out WheelHit hit)
        {
            // Always false here, while Unity returns true when the wheel touches ground.
            hit = new WheelHit();
            return false;
        }
    }

    public struct WheelHit { }

    public class Collision
    {
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // Hits nothing: there is no physics.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    // Remembers the clip playing.
    public class Animation : Behaviour
    {
        public string playing;
        public void Play(string animation) => playing = animation;
        public void Stop() => playing = null;
    }

    // Walks straight to its destination at its speed.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3? destination;
        public float remainingDistance => destination == null ? 0 : Vector3.Distance(transform.position, destination.Value);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination != null)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum AndroidActivityIndicatorStyle { Small }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }
}
