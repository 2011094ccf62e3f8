// Stand-in for FMOD Studio and its Unity integration (FMODUnity): no sound is made. Each event
// played or started and each volume set is written to standard error.
using System;
using UnityEngine;

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    public struct EventInstance
    {
        internal string path;

        public void start() => Console.Error.WriteLine("FMOD start " + path);

        public void stop(STOP_MODE mode) { }

        public void release() { }
    }

    public struct VCA
    {
        internal string path;

        public void setVolume(float volume) => Console.Error.WriteLine("FMOD " + path + " volume " + volume);
    }
}

namespace FMODUnity
{
    using FMOD.Studio;

    public static class RuntimeManager
    {
        public static void PlayOneShot(string path, Vector3 position = default) =>
            Console.Error.WriteLine("FMOD play " + path);

        public static EventInstance CreateInstance(string path) => new EventInstance { path = path };

        public static VCA GetVCA(string path) => new VCA { path = path };

        public static void AttachInstanceToGameObject(EventInstance instance, Transform transform, Rigidbody2D body) { }
    }

    public class StudioListener : MonoBehaviour { }
}
