/*
 * Runs one SpeakData on a SpeakProcessorManager's coroutines. Start marks the processor as started
 * and launches the process. A custom step gets a new SpeakContext from the manager and a reference
 * to the manager before its action runs, while plain SpeakData finishes at once. End is set before
 * OnEnd fires, and OnEnd is cleared after its single call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;

public class SpeakContext
{
    public SpeakContext()
    {
    }

    public int AvatarIndex { get; set; }
    public int AvatarCardId { get; set; }

    public Func<bool> OnHoldSpeak { get; set; }
}

public class SpeakProcessor
{
    public SpeakProcessor(SpeakProcessorManager speakProcessorManager, SpeakData speakData, EndDelegate onEnd = null)
    {
        this.SpeakProcessorManager = speakProcessorManager;
        this.SpeakData = speakData;
        this.OnEnd = onEnd;
    }

    public bool Started { get; set; }
    public bool End { get; set; }

    public EndDelegate OnEnd { get; set; }
    public SpeakProcessorManager SpeakProcessorManager { get; private set; }
    public SpeakData SpeakData { get; private set; }

    public delegate void EndDelegate();

    public void Start()
    {
        this.Started = true;
        this.SpeakProcessorManager.StartCoroutine(ProcessCoroutine());
    }

    private IEnumerator ProcessCoroutine()
    {
        // Any other SpeakData has no action here and is only marked as ended.
        if (SpeakData is CustomSpeakData)
        {
            SpeakContext speakContext = this.SpeakProcessorManager.CreateSpeakContext();
            CustomSpeakData customSpeakData = SpeakData as CustomSpeakData;
            customSpeakData.SpeakProcessorManager = this.SpeakProcessorManager;
            yield return SpeakProcessorManager.StartCoroutine(customSpeakData.OnCustomAction(speakContext));
        }

        this.End = true;

        if (this.OnEnd != null)
        {
            this.OnEnd();
            this.OnEnd = null;
        }
    }   
}
