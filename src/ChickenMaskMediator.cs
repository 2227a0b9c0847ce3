using GamesEvent;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

using BoardEvent;
///3 4scatter time no
public class ChickenMaskMediator : MaskMediator
{
    /// <summary>
    /// Empty override, so the base mask for this event never appears.
    /// </summary>
    protected override void onReelExpectShowMask(IEvent evt)//猜測滾輪停
    {//3，4 scatter 滾輪停時無此動畫
    }
}
