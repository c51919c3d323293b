// Stand-in for the Unity 4 engine (UnityEngine): sound, animation, logging and levels.
// There are no speakers: each sound that starts is printed as a line naming its clip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Host: the clip's length in seconds.</summary>
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float startsAt = float.NegativeInfinity;
        float endsAt = float.NegativeInfinity;
        bool announced = true;

        public bool isPlaying { get { return Engine.Now < endsAt; } }

        public void Play()
        {
            PlayDelayed(0);
        }

        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            startsAt = Engine.Now + delay;
            endsAt = startsAt + clip.length;
            announced = false;
            Engine.Sounding(this);
        }

        /// <summary>Prints the sound once its delay is over; false while it still waits.</summary>
        internal bool Announce()
        {
            if (announced || Engine.Now + Engine.FrameTime / 2 < startsAt) return announced;
            announced = true;
            Engine.Print("sound: " + clip.name);
            return true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip != null) Engine.Print("sound: " + clip.name);
        }
    }

    /// <summary>Clips loop until stopped.</summary>
    public class Animation : Behaviour
    {
        /// <summary>Host: the clip names; the first is the default clip.</summary>
        public List<string> clips = new List<string>();
        HashSet<string> playing = new HashSet<string>();

        public bool isPlaying { get { return playing.Count > 0; } }

        public void Play()
        {
            if (clips.Count > 0) Play(clips[0]);
        }

        public void Play(string animation)
        {
            if (!clips.Contains(animation)) return;
            playing.Clear();
            playing.Add(animation);
        }

        public void Stop(string name)
        {
            playing.Remove(name);
        }

        public bool IsPlaying(string name)
        {
            return playing.Contains(name);
        }

        internal override Component Copy()
        {
            Animation copy = (Animation)base.Copy();
            copy.clips = new List<string>(clips);
            copy.playing = new HashSet<string>(playing);
            return copy;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
        public static void LogError(object message) { Engine.Print("error: " + message); }
        public static void LogException(Exception exception) { Engine.Print("exception: " + exception.Message); }
    }

    public static class Application
    {
        /// <summary>The host's level of that name replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }

        public static void Quit()
        {
            if (Engine.Quit) return;
            Engine.Quit = true;
            Engine.Print("quit");
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { Engine.Print("unused assets unloaded"); }
    }
}
