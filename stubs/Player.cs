// Stands in for the Unity player: creates MicrophoneCapture and runs a frame per line of input, its keys held.
using System;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        Microphone.devices = args;
        MicrophoneCapture capture = new MicrophoneCapture();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Input.keys = line;
            capture.Frame();
        }
    }
}
