// A stand-in for the Unity engine: the built-in components the scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The enabled camera of an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                return GameObject.Active().Where(go => go.tag == "MainCamera")
                    .Select(go => go.camera).FirstOrDefault(camera => camera && camera.enabled);
            }
        }

        // The ray from the camera through a point of the screen, in pixels from its lower left corner.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float height = MathF.Tan(fieldOfView * MathF.PI / 360);
            float width = height * Screen.width / Screen.height;
            Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * width, (2 * position.y / Screen.height - 1) * height, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whatever the clip; in Unity it turns false once the
        /// clip has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // The one-shot object is never removed here; Unity destroys it when the clip ends.
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) => playing == name;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // A sphere of radius about the object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Settable here; in Unity it is read-only and set by Move.
        /// </summary>
        public bool isGrounded;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
