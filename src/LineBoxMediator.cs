/*
 * Drives the line box of one grid cell, which lights and flickers when a win detail lists that
 * cell among its positions. The cell comes from two digits in the view name. Each flicker request
 * rewinds and plays FlickerLine, and each completed flicker reported by the view is counted in
 * onFlickOneTime against flickTimeLimit, hiding the box when the limit is reached. hideLine is the
 * shared reset and is also bound to the spin, take-win and check-take-win events.
 */
using UnityEngine;
using GameMessageEnum;
using GameWebSocketServer;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

/// <summary>
/// 台灣知名遊戲線框的code
/// </summary>
public class LineBoxMediator : CommonMediator 
{
	/// <summary>
	/// The animation.
	/// </summary>
	protected Animation animation;
	/// <summary>
	/// 線框圖片renderer
	/// </summary>
	protected SpriteRenderer sr;

	/// <summary>
	/// 閃爍的次數
	/// </summary>
	public uint flickTimes = 0;
	/// <summary>
	/// The 閃光次數.
	/// </summary>
	public int flickTimeLimit = -1;
    /// <summary>
    /// The 線框持有的x軸位置
    /// </summary>
    protected int xIndex;
    /// <summary>
    /// The 線框持有的y軸位置
    /// </summary>
    protected int yIndex;
	/// <summary>
	/// 線框是否為第一顆點燈的symbol
	/// </summary>
	protected bool isFirstSymbol = false;

    [Inject]
    public LineBoxView view { get; set; }

    [Inject]
    public ILineData lData { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    public override void OnRegister() 
    {
		// The fifth and sixth characters of the view name must be single digits: a name like
		// "Box_12" gives xIndex 1 and yIndex 2, and anything else makes int.Parse throw.
		xIndex = int.Parse(view.name.Substring(4,1));  
        yIndex = int.Parse(view.name.Substring(5,1));

        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
		this.Listen (true);
		// Records in the shared grid that this cell has a line box.
		this.objs.lineBoxs[xIndex, yIndex] = true;
    }

    public override void OnRemove()
    {
        animation = null;
        sr = null;
        this.Listen(false);
		dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, this.hideLine);	
		dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, this.hideLine);	

    }

    /// <summary>
    /// Subscribes when passed true and unsubscribes when passed false. The hide trigger depends on
    /// the scene at call time, so on removal both TAKE_WIN and SPIN are dropped in case the scene
    /// has changed since registration.
    /// </summary>
    protected virtual void Listen(bool IsListen) 
    {
        view.dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONCE, this.onFlickOneTime);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, this.OnRemove);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ALL_THE_TIME, this.goToFlickAllTheTime);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONE_TIME, this.goToFlickOneTime);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_THREE_TIME, this.goToFlickThreeTime);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHECK_TAKE_WIN, this.hideLine);	
		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME){
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, this.hideLine);
		}else{
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		if(!IsListen){
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, this.hideLine);
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, this.locked);	
    }	
	/// <summary>
	/// 閃爍一次line
	/// </summary>
	protected void onFlickOneTime () {
		// A limit of -1 means no count is active, so completed flickers are ignored. With a limit
		// of 3, the third call makes flickTimes 3 and hides the box; only the box on the first
		// winning symbol reports FLICKER_THREE_TIME_DONE, sending its view name.
		if (flickTimeLimit != -1) {
			flickTimes ++;
			if(this.flickTimes == flickTimeLimit){
				if (isFirstSymbol) {
					dispatcher.Dispatch (LineEvent.LineEvents.FLICKER_THREE_TIME_DONE, view.name);
				}
				hideLine ();
			}
		}
	}
	/// <summary>
	/// 單次Flickline
	/// </summary>

	protected virtual void goToFlickOneTime (IEvent eve) {
		// hideLine resets flickTimeLimit to -1, so the new limit must be set after it. The event
		// data must be a ServerResponseWinLineDetail; anything else leaves winLineDetail null and
		// the Position access throws.
		this.hideLine ();
		this.flickTimeLimit = 1;
		this.flickTimes = 0;
		this.isFirstSymbol = false;

		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;
		for(byte i = 0 ; i < winLineDetail.Position.Count;++i){
			if(winLineDetail.Position[i][0] == this.xIndex && winLineDetail.Position[i][1] == this.yIndex){
				isFlick = true;
				break;
   			}			
		}
		// Boxes off the line stay hidden; a matching box takes the colour for the line's SymbolID
		// and restarts the animation from time 0.
		if (isFlick) {
			// 各條線的Color
			this.sr.color = lData.getLineColorByLineNum (winLineDetail.SymbolID);
			//第一顆上線的symbol
			if(winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex){
				isFirstSymbol = true;
            }

			this.sr.enabled = true;
			this.animation ["FlickerLine"].time = 0;
			this.animation.Play ("FlickerLine");
		}
	}
	/// <summary>
	/// 三次Flickline
	/// </summary>
	protected virtual void goToFlickThreeTime (IEvent eve) {
		// Same flow as the single flicker, but with a limit of 3 completed flickers.
		this.hideLine ();
		this.flickTimeLimit = 3;
		this.flickTimes = 0;
		this.isFirstSymbol = false;

		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;
		for(byte i = 0 ; i < winLineDetail.Position.Count;++i){
			if(winLineDetail.Position[i][0] == this.xIndex && winLineDetail.Position[i][1] == this.yIndex){
				isFlick = true;
				break;
   			}			
		}
		if(isFlick)
		{
			// 各條線的Color
			this.sr.color = lData.getLineColorByLineNum (winLineDetail.SymbolID);

			//第一顆上線的symbol
			if (winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex) {
				isFirstSymbol = true;
			}
			this.sr.enabled = true;
			this.animation ["FlickerLine"].time = 0;
			this.animation.Play ("FlickerLine");
		}
	}
	/// <summary>
	/// 一直Flickline
	/// </summary>
	protected virtual void goToFlickAllTheTime (IEvent eve) {
		// Neither hides first nor sets a limit, so other lit boxes stay on and flickTimeLimit is
		// left unchanged; after hideLine it is -1, so the count never stops this flicker.
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;
		for(byte i = 0 ; i < winLineDetail.Position.Count;++i){
			if(winLineDetail.Position[i][0] == xIndex && winLineDetail.Position[i][1] == yIndex){
				isFlick = true;
				break;
   			}			
		}
		if (isFlick) {
			// 各條線的Color
			sr.color = lData.getLineColorByLineNum (winLineDetail.SymbolID);

			sr.enabled = true;
			animation["FlickerLine"].time = 0;
			animation.Play ("FlickerLine");
		}
	}
	/// <summary>
	/// 清除線條
	/// </summary>
	protected virtual void hideLine()
	{
		// Clears the first-symbol mark, hides the sprite, stops FlickerLine and disables counting.
		this.isFirstSymbol = false;
		sr.enabled = false;
		this.animation.Stop ("FlickerLine");
		this.flickTimeLimit = -1;
	}

	protected void locked()
	{
		// Stops every animation on the box but leaves its renderer and counters as they are.
		this.animation.Stop();
	}
}
