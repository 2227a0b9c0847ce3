/*
 * Shows the current bet, which is the betList entry at betIndex, with digit grouping and no
 * decimals. It also builds the button title sprite from the bet_btn_text texture in the base game
 * bundle.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GamesEvent;
using LineEvent;
using ChipEvent;
using BoardEvent;
///retrigger、bonus的spin切換
public class ChickenLineAndBetMediator : LineAndBetMediator
{
    protected override void initObjData()//瞬時觸發配平父類initObjData方法
    {
        bet.text = string.Format("{0:#,0}", game.betList[game.betIndex]);
        Texture2D tempTexture2D = objs.baseGameBundle.LoadAsset<Texture2D>("bet_btn_text");
        btnTitleSr.sprite = Sprite.Create(tempTexture2D, new Rect(0, 0, tempTexture2D.width, tempTexture2D.height), new Vector2(0.5f, 0.5f));
        tempTexture2D = null;
    }
}
