/*
 * A line box variant whose flicker handlers act only on win details with WinType 1 and take their
 * colour from LineNo. An optional child named "amount" shows the win on the box and switches the
 * animation to "54FlickLineBox". Registration and listening repeat the base code rather than
 * calling it, and outside the base game they add REEL_ADD_SYMBOL as a hide trigger. Counting of
 * completed flickers is inherited.
 */
using UnityEngine;
using GameWebSocketServer;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Taiwan famous game LineGame.
/// </summary>

public class LineGameLineBoxMediator : LineBoxMediator 
{
	protected TextMesh amount;
	/// <summary>
	/// The animation clip that every handler here plays and stops; OnRegister replaces it when the
	/// box has an amount child.
	/// </summary>
	protected string flickLineName = "FlickerLine";

	public LineGameLineBoxMediator()
	{
	}

	public override void OnRegister() 
	{
		// A box without an "amount" child keeps amount null and uses the FlickerLine clip; every
		// amount update below checks for null.
		Transform _amount = view.transform.FindChild ("amount");
		if (_amount != null) {
			this.amount = _amount.GetComponent<TextMesh> ();
			flickLineName = "54FlickLineBox";
		}
		// The cell indices come from the fifth and sixth characters of the name, as in the base
		// class, and must be single digits.
		xIndex = int.Parse(view.name.Substring(4,1));  
		yIndex = int.Parse(view.name.Substring(5,1));

		animation = view.gameObject.GetComponent<Animation>();
		sr = view.gameObject.GetComponent<SpriteRenderer>();
		this.Listen (true);
		this.objs.lineBoxs[xIndex, yIndex] = true;
	}

	public override void OnRemove()
	{
		this.amount = null;
		flickLineName = null;

		animation = null;
		sr = null;
		this.Listen(false);
		dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, this.hideLine);	
		dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, this.hideLine);	
		dispatcher.RemoveListener(ReelEvent.ReelEvents.REEL_ADD_SYMBOL, this.hideLine);	

	}

	/// <summary>
	/// Outside BASE_GAME, reels adding a symbol also hide the box. Unsubscribing drops TAKE_WIN and
	/// SPIN whatever the current scene is, and OnRemove also drops REEL_ADD_SYMBOL.
	/// </summary>
	protected override void Listen(bool IsListen) 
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
			dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.REEL_ADD_SYMBOL, this.hideLine);			
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		if(!IsListen){
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, this.hideLine);
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, this.locked);	
	}	

	/// <summary>
	/// 單次Flickline
	/// </summary>
	protected override void goToFlickOneTime (IEvent eve) 
	{
		// The event data must be a ServerResponseWinLineDetail; anything else leaves winLineDetail
		// null and the WinType check throws.
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;

		// Other win types return without hiding the box or resetting the count.
		if (winLineDetail.WinType == 1)
		{
			this.hideLine ();
			this.flickTimeLimit = 1;
			this.flickTimes = 0;
			this.isFirstSymbol = false;
			for(byte i = 0 ; i < winLineDetail.Position.Count;++i){
				if(winLineDetail.Position[i][0] == this.xIndex && winLineDetail.Position[i][1] == this.yIndex){
					isFlick = true;
					break;
   				}			
			}
			if (isFlick) {
				// 各條線的Color
				this.sr.color = lData.getLineColorByLineNum (winLineDetail.LineNo);

				//第一顆上線的symbol
				if(winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex){
					this.isFirstSymbol = true;
					// Only the box on the first winning symbol shows the amount; "{0:#,0}" rounds
					// it to a whole number with group separators, so 12345.6 becomes "12,346".
					if (amount != null) {
						this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
					}
				}
				this.sr.enabled = true;
				this.animation [flickLineName].time = 0;
				this.animation.Play (flickLineName);
			}
		}
	}
	/// <summary>
	/// 三次Flickline
	/// </summary>
	protected override void goToFlickThreeTime (IEvent eve) 
	{
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;

		if (winLineDetail.WinType == 1)
		{
			this.hideLine ();
			// Same flow as the single flicker, but with a limit of 3.
			this.flickTimeLimit = 3;
			this.flickTimes = 0;
			this.isFirstSymbol = false;
			for(byte i = 0 ; i < winLineDetail.Position.Count;++i){
				if(winLineDetail.Position[i][0] == this.xIndex && winLineDetail.Position[i][1] == this.yIndex){
					isFlick = true;
					break;
				}			
			}
			if(isFlick)
			{
				// 各條線的Color
				this.sr.color = lData.getLineColorByLineNum (winLineDetail.LineNo);

				//第一顆上線的symbol
				if (winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex) {
					this.isFirstSymbol = true;
					if (amount != null) {
						this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
					}
				}
				this.sr.enabled = true;
				this.animation [flickLineName].time = 0;
				this.animation.Play (flickLineName);
			}
		}
	}
	/// <summary>
	/// 一直Flickline
	/// </summary>
	protected override void goToFlickAllTheTime (IEvent eve) {
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		bool isFlick = false;

		if (winLineDetail.WinType == 1) {
			for (byte i = 0; i < winLineDetail.Position.Count; ++i) {
				if (winLineDetail.Position [i] [0] == xIndex && winLineDetail.Position [i] [1] == yIndex) {
					isFlick = true;
					break;
				}			
			}
			if (isFlick) {
				// 各條線的Color
				sr.color = lData.getLineColorByLineNum (winLineDetail.LineNo);
				// Unlike the counted modes, every box on the line shows the amount here, but only
				// when it is above zero; all animations are stopped before the clip restarts at
				// time 0.
				if (amount != null && winLineDetail.winLineAmount > 0d) {
					this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
				}
				sr.enabled = true;
				this.animation.Stop ();
				animation [this.flickLineName].time = 0;
				animation.Play (flickLineName);
			}
		}
	}
	/// <summary>
	/// 清除線條
	/// </summary>
	protected override void hideLine()
	{
		// Also clears the amount text, so a hidden box shows no stale win.
		this.isFirstSymbol = false;
		sr.enabled = false;
		this.animation.Stop (this.flickLineName);
		this.flickTimeLimit = -1;
		if(amount != null){
			amount.text = string.Empty;		
		}
	}
}
