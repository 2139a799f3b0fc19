// Stand-in for the Unity engine: animation, sprites and sound, with nothing drawn or heard.
namespace UnityEngine
{
    public class Animator : Component
    {
        public float speed = 1;

        /// <summary>
        /// The state last asked for by Play.
        /// </summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
