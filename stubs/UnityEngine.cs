// Stands in for the Unity engine members that MicrophoneCapture calls, Microphone as a stand-in device.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the Unity members the capture script uses, with Start, Update and one coroutine driven
/// by explicit Frame calls.
/// </summary>
public class RequireComponent(Type type) : Attribute
{
    public Type type = type;
}

public class MonoBehaviour
{
    object[] components;
    IEnumerator routine;
    int frame, resumeFrame;

    public MonoBehaviour()
    {
        components = GetType().GetCustomAttributes<RequireComponent>().Select(r => Activator.CreateInstance(r.type)).ToArray();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void StartCoroutine(IEnumerator routine)
    {
        this.routine = routine;
        Resume();
    }

    // One frame of 1/60 s: Start in the first, then Update, then the coroutine once its wait is over.
    public void Frame()
    {
        if (frame == 0)
        {
            Call("Start");
        }
        Call("Update");
        if (routine != null && frame >= resumeFrame)
        {
            Resume();
        }
        frame++;
    }

    void Resume()
    {
        WaitForSeconds wait = routine.MoveNext() ? routine.Current as WaitForSeconds : null;
        resumeFrame = frame + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds * 60f));
    }

    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class AudioClip
{
}

public class AudioSource
{
    public AudioClip clip;

    /// <summary>
    /// Logs instead of playing the clip, unlike Unity.
    /// </summary>
    public void Play() => Debug.Log("play");
}

public static class Microphone
{
    public static string[] devices = [];
    public static int minFreq, maxFreq;
    static bool recording;

    public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
    {
        minFreq = Microphone.minFreq;
        maxFreq = Microphone.maxFreq;
    }

    /// <summary>
    /// Unlike Unity, the device name, loop and length are ignored and the clip holds no samples.
    /// </summary>
    public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
    {
        Debug.Log("recording at " + frequency + " Hz");
        recording = true;
        return new AudioClip();
    }

    public static bool IsRecording(string deviceName) => recording;
    public static void End(string deviceName) => recording = false;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
}

public enum KeyCode
{
    A,
    D
}

public static class Input
{
    public static string keys = "";

    public static bool GetKey(KeyCode key) => keys.Contains(key.ToString());
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}
