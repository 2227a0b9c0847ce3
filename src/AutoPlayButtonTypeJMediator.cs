/*
 * Swaps the auto-play button's title sprite between an auto image and a stop image. initObjData
 * builds both sprites from textures in the base game bundle and starts on the auto one.
 * onChangeAutoPlay and onExit then choose between the two from the auto-play state.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

using GamesEvent;
using LineEvent;
using ChipEvent;
using BoardEvent;
/// <summary>
/// game button ui click sprite control
/// </summary>
public class AutoPlayButtonTypeJMediator : AutoPlayButtonMediator//继承自AutoPlayButtonMediator
{
    protected Sprite autoTxt = new Sprite();
    protected Sprite stopTxt = new Sprite();

    //auto Play is changing
    protected override void onChangeAutoPlay()
    {
        // Stop shows only when auto play is on and the scene is the base game. In any other scene
        // the title stays on auto, even with auto play on.
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON && state.currentScene == GameScenes.BASE_GAME)//机率自动玩法
        {
            //btn text sprite change
            btnTitleSr.sprite = stopTxt;
        }
        else
        {
            //btn text sprite change
            btnTitleSr.sprite = autoTxt;
        }
    }
    //click finished
    protected override void onExit()
    {
        // Unlike onChangeAutoPlay, this test ignores the scene, so any state other than off shows
        // stop.
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF)
        {
            btnTitleSr.sprite = autoTxt;
        }
        else
        {
            btnTitleSr.sprite = stopTxt;
        }
    }
    protected override void initObjData()
    {
        Texture2D tempTexture2D = objs.baseGameBundle.LoadAsset<Texture2D>("auto_btn_text");
        // Each sprite spans the whole texture, with its pivot at the centre.
        autoTxt = Sprite.Create(tempTexture2D, new Rect(0, 0, tempTexture2D.width, tempTexture2D.height), new Vector2(0.5f, 0.5f));
        tempTexture2D = null;
        tempTexture2D = objs.baseGameBundle.LoadAsset<Texture2D>("stop_btn_text");
        stopTxt = Sprite.Create(tempTexture2D, new Rect(0, 0, tempTexture2D.width, tempTexture2D.height), new Vector2(0.5f, 0.5f));
        tempTexture2D = null;
        //初始化btn title
        btnTitleSr.sprite = autoTxt;
    }
}
