/*
 * Checks MicrophoneCapture by running it frame by frame on the stub engine and comparing all
 * console output with the expected log. Microphone fields and Input.keys are static, so each test
 * sets them before running.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MicrophoneCaptureTests
{
    static string Run(MicrophoneCapture capture, int frames, string keys, int keyFrames)
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // Clears the static recording flag that an earlier run may have left set.
        Microphone.End(null);
        for (int i = 0; i < frames; i++)
        {
            Input.keys = i < keyFrames ? keys : "";
            capture.Frame();
        }
        return log.ToString();
    }

    [Fact]
    public void WarnsAndStopsWithoutMicrophone()
    {
        Microphone.devices = [];
        Assert.Equal("Warning: Microphone not connected!\n", Run(new MicrophoneCapture(), 20, "", 0));
    }

    [Fact]
    public void RecordsThenReplaysEachClip()
    {
        Microphone.devices = ["Desk Mic"];
        // A maximum of 0 is expected to give 44100 Hz, and 48000 is used as given.
        Microphone.maxFreq = 0;
        string cycle = "recording at 44100 Hz\ncoroutine start\nwait for seconds worked\n"
            + string.Concat(Enumerable.Repeat("counter start\nplay\n", 3));
        Assert.Equal(cycle + cycle, Run(new MicrophoneCapture(), 20, "D", 3));
        Microphone.maxFreq = 48000;
        Assert.StartsWith("recording at 48000 Hz", Run(new MicrophoneCapture(), 1, "", 0));
    }

    [Fact]
    public void KeysKeepCounterMaxWithinOneToHundred()
    {
        Microphone.devices = [];
        MicrophoneCapture capture = new MicrophoneCapture();
        Run(capture, 3, "A", 3);
        // Holding A is expected to stop at 1 and holding D at 100.
        Assert.Equal(1, capture.counterMax);
        Run(capture, 150, "D", 150);
        Assert.Equal(100, capture.counterMax);
    }
}
