/*
 * Plays the stop clip once on the second audio source, but only when a flicker-once event names
 * this reel and this reel's index is 4.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

using GamesEvent;
using LineEvent;
using ChipEvent;
using BoardEvent;
using ReelEvent;

public class ChickenReelExpectMeidator : ReelExpectMeidator
{
    protected override void onFlickOneTime(IEvent evt)
    {
        if (index == byte.Parse(evt.data.ToString()) && index == 4)
        {
            audio[1].clip = stopAudio;
            audio[1].loop = false;
            audio[1].volume = game.voiceLevel;
            // The argument is a delay in samples at a 44.1 kHz reference, so 8820 starts the clip
            // about 0.2 seconds later.
            audio[1].Play(8820);
        }
    }
}
