/*
 * Cycles Time.timeScale through 1, 2 and 3 on click, showing the matching title sprite and playing
 * the matching voice clip. initObjData loads sprites speed_1 to speed_3 and clips Voice1 to Voice3
 * into slots 1 to 3 of four-slot arrays. It then shows the sprite for the current scale.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GamesEvent;
using LineEvent;
using ChipEvent;
using BoardEvent;
using ReelEvent;
/// <summary>
/// game speed click adj speed and change sprite
/// </summary>
public class SpeedButtonTypeJMediator : SpeedButtonMediator
{
    protected SpriteRenderer btnTitleSr;
    public override void OnRegister()
    {
        sp = view.GetComponent<SpriteRenderer>();
        btnTitleSr = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();
        Listen(true);
        if (state.currentScene == GameScenes.FREE_GAME)
        {
            // Free game sets the speedBtn flag on objs; the base game leaves it untouched.
            objs.speedBtn = true;
        }
        initObjData();
    }
    protected override void onClick()
    {
        // Clicks act at any time in the free game, but in the base game only while the game is
        // idle.
        if (state.currentScene == GameScenes.FREE_GAME || (state.currentScene == GameScenes.BASE_GAME && state.currentState == GameStates.IDLE))
        {
            // Convert.ToByte rounds the scale to the nearest whole number. A scale of 1 becomes 2
            // and 2 becomes 3, while 3 would reach 4 and wraps back to 1.
            byte _speedType = System.Convert.ToByte(Time.timeScale);
            _speedType += 1;
            if (_speedType >= 4)
            {
                _speedType = 1;
            }
            Time.timeScale = _speedType;
            btnTitleSr.sprite = speedLevel[_speedType];
            audio.clip = speedAudio[_speedType];
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }
    protected override void initObjData()
    {
        // Slot 0 is never filled, so both arrays are indexed directly by the speed level from 1 to
        // 3.
        speedLevel = new Sprite[4];
        speedAudio = new AudioClip[4];
        Texture2D tempTexture2D;
        for (byte i = 1; i < speedLevel.Length; i++)
        {
            tempTexture2D = objs.baseGameBundle.LoadAsset<Texture2D>("speed_" + i);
            speedLevel[i] = Sprite.Create(tempTexture2D, new Rect(0, 0, tempTexture2D.width, tempTexture2D.height), new Vector2(0.5f, 0.5f));
            speedAudio[i] = Resources.Load<AudioClip>("Music/basegame/Voice" + i);
        }
        if (System.Convert.ToByte(Time.timeScale) < 4)
        {
            btnTitleSr.sprite = speedLevel[System.Convert.ToByte(Time.timeScale)];
        }
        tempTexture2D = null;

    }
}
