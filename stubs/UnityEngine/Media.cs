// Stand-in for the game engine (not the engine itself): animation, sound, textures, cameras and renderers
// as the game's scripts call them. Nothing is drawn or heard: what plays is kept and logged for the host.
namespace UnityEngine
{
    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string clip, PlayMode mode)
        {
            playing = clip;
            return true;
        }
        public bool IsPlaying(string clip) => playing == clip;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake;
        public void Play() => Engine.Log("sound " + clip?.name);
        public void Stop() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Log("sound " + clip?.name);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        // In screen pixels from the bottom left.
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class GUIStyle
    {
        public string name;
    }

    public class Camera : Behaviour { }
    public class Renderer : Behaviour { }
}
