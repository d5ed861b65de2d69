// Stand-ins for Unity's audio (Unity is on no registry): a played clip prints its name, and a
// source plays until the clip's length has passed, for good when it loops.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        double _end = -1;

        public bool isPlaying
        {
            get { return loop ? _end >= 0 : Time.now < _end; }
        }

        public void Play()
        {
            _end = Time.now + (clip != null ? clip.length : 0);
            System.Console.WriteLine("[sound] " + (clip != null ? clip.name : "nothing"));
        }

        public void Stop()
        {
            _end = -1;
        }
    }
}
