using System.Collections;
using System.Collections.Generic; 
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MicrophoneCapture : MonoBehaviour
{
    bool micConnected = false; //Keeps track of whether a microphone is connected.

    int minFreq;  //Used to hold minimum frequency of microphone
    int maxFreq;  //Used to hold maximum frequency of microphone

    public float counter;
    public float counterMax;

    private AudioSource goAudioSource; // This is the AudioSource on a GameObject.

    void Start()
    {
        //Check if there is at least one microphone connected
        if (Microphone.devices.Length <= 0)
        {
            //Throw a warning message at the console if there isn't
            Debug.LogWarning("Microphone not connected!");
        }
        else //At least one microphone is present
        {
            //Set 'micConnected' to true
            micConnected = true;

            //Get the default microphone recording capabilities
            Microphone.GetDeviceCaps(null, out minFreq, out maxFreq);

            //According to the documentation, if minFreq and maxFreq are zero, the microphone supports any frequency...
            if (minFreq == 0 && maxFreq == 0)
            {
                //...meaning 44100 Hz can be used as the recording sampling rate
                maxFreq = 44100;
            }

            //Get the attached AudioSource component
            goAudioSource = GetComponent<AudioSource>();
            StartCoroutine(RecordAtStep());
        }

    }
    private void Update()
    {
        // GetKey fires on every frame the key is held, so the count changes quickly.
        if (Input.GetKey(KeyCode.A))
        {
            counterMax--;
            // The clamp keeps the repeat count between 1 and 100, so each clip plays at least
            // once.
            counterMax = Mathf.Clamp(counterMax, 1, 100);

        }
        else if (Input.GetKey(KeyCode.D))
        {
            counterMax++;
            counterMax = Mathf.Clamp(counterMax, 1, 100);

        }
    }

    IEnumerator RecordAtStep()
    {
        while (true)
        {
            if (micConnected && (Microphone.IsRecording(null) == false ))
            {
                // The counter is reset only when a new recording begins.
                counter = 0;
                goAudioSource.clip = Microphone.Start(null, true, 20, maxFreq);
                Debug.Log("coroutine start");
            }

            yield return new WaitForSeconds(0.1f);
            Debug.Log("wait for seconds worked");
            // Stopping after the 0.1 second wait keeps each clip to about 0.1 seconds of audio,
            // and lets the next pass start a fresh recording.
            Microphone.End(null);

            // Play restarts the clip once per frame, so counterMax counts frames of replay rather
            // than full playbacks.
            while (counter < counterMax)
            {
                Debug.Log("counter start");
                goAudioSource.Play();
                counter++;
                yield return null;
            }

            // This yield makes each cycle wait at least one frame before restarting.
            yield return null;
        }
    }
}
