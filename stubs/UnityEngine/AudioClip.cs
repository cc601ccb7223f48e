// Stand-in for UnityEngine.AudioClip: a sound, known by its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
