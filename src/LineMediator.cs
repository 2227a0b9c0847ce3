/*
 * Drives one payline: its sprite, its line number label and its win amount text. The line index
 * comes from the view name and picks both the line colour and the sprite set loaded in
 * initObjData, where sprite 0 is the plain line and sprite n-1 marks an n-symbol win. Line-count
 * changes show every line up to the selected one, and spins hide them. Win-detail events whose
 * LineNo equals this line show or flicker it, completed flickers are counted as in the line box,
 * and hideLine is the shared reset.
 */
using UnityEngine;
using GameWebSocketServer;
using GameMessageEnum;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

/// <summary>
/// 台灣知名遊戲線條的code
/// </summary>
public class LineMediator : CommonMediator
{
	/// <summary>
	/// 其物件本身動畫
	/// </summary>
	protected Animation animation;
	/// <summary>
	/// 其物件本身圖片renderer
	/// </summary>
	protected SpriteRenderer sr;

	/// <summary>
	/// 閃爍的次數
	/// </summary>
	public uint flickTimes = 0;
    /// <summary>
    /// The 線條的Index
    /// </summary>
    protected int lineIndex;
    /// <summary>
    /// The 線條是否為第一顆點燈的symbol
    /// </summary>
    protected bool isFirstSymbol = false;
    /// <summary>
    /// The 線條圖片
    /// </summary>
    protected Sprite[] lines;
	/// <summary>
	/// The 边框里的赢分.
	/// </summary>
	protected TextMesh amount;
	/// <summary>
	/// The 边框里的num 连线.
	/// </summary>
  	protected TextMesh num;
	/// <summary>
	/// The numR 连线.
	/// </summary>
	protected MeshRenderer numR;
	/// <summary>
	/// The 閃光次數.
	/// </summary>
	public int flickTimeLimit = -1;
    [Inject]
    public LineView view { get; set; }

    [Inject]
    public ILineData lData { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    public override void OnRegister() {
		// The view must have children named "amount" and "num"; otherwise FindChild returns null
		// and the GetComponent call throws.
		this.amount = view.transform.FindChild ("amount").GetComponent<TextMesh>();
		this.num = view.transform.FindChild ("num").GetComponent<TextMesh>();
		this.numR = view.transform.FindChild ("num").GetComponent<MeshRenderer>();
        // Everything after the fifth character of the view name is the zero-based line index; the
        // text "12" gives lineIndex 12 and the label "13".
        this.lineIndex = int.Parse(view.name.Substring(5));
        this.num.text = "" + (this.lineIndex + 1);

        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();

        /// 本身物件其贴图
        sr.color = this.num.color = amount.color = lData.getLineColorByLineNum(this.lineIndex);

        // Sprites are loaded only after lineIndex is known, because the folder name is derived
        // from it.
        this.initObjData();
		this.Listen (true);
    }

    public override void OnRemove()
    {
        animation = null;
		this.amount = null;
		this.num = null;
        sr = null;
        this.Listen(false);
		dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, this.hideLine);	
		dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, this.hideLine);	

    }

    /// <summary>
    /// REEL_ADD_SYMBOL hides the line in every scene. SPIN always runs onHideLastLine, and outside
    /// BASE_GAME it also runs hideLine.
    /// </summary>
    protected void Listen(bool IsListen) 
    {
        view.dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONCE, this.onFlickOneTime);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, this.OnRemove);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.SHOW_LINE, this.showLine);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ALL_THE_TIME, this.goToFlickAllTheTime);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONE_TIME, this.goToFlickOneTime);
		dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_THREE_TIME, this.goToFlickThreeTime);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHECK_TAKE_WIN, this.hideLine);	
		dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.REEL_ADD_SYMBOL, this.hideLine);	

		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME){
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, this.hideLine);
		}else{
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		if(!IsListen){
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, this.hideLine);
			dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.hideLine);	
		}
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_LINE, this.onShowLastLine);	
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, this.onHideLastLine);	
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, this.locked);	
    }	

	protected void onShowLastLine()
	{
		//最後一條線
		if (this.lineIndex <= game.lineIndex) {
			this.sr.sprite = this.lines[0];
			this.sr.enabled = true;
			if (this.lineIndex == game.lineIndex) {
				this.numR.enabled = true;
			} else {
				this.numR.enabled = false;
			}
		} else {
			// Lines above the selected count are hidden, so lowering the count clears them.
			this.sr.enabled = false;
			this.numR.enabled = false;
		}
	}

	/// <summary>
	/// Hides the sprite and the number but, unlike hideLine, keeps the amount text and the flicker
	/// state.
	/// </summary>
	protected void onHideLastLine()
	{
		this.sr.enabled = false;
		this.numR.enabled = false;
	}

	/// <summary>
	/// 閃爍一次line
	/// </summary>
	protected virtual void onFlickOneTime () {
		// A limit of -1 ignores completed flickers. Otherwise, reaching the limit hides the line,
		// and the winning line itself reports FLICKER_THREE_TIME_DONE with its view name.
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
	/// 單次閃燈
	/// </summary>

	protected virtual void goToFlickOneTime (IEvent eve) {
		// hideLine runs first, clearing this line and resetting the limit, so the limit is set
		// after it; only the line whose LineNo matches is lit again.
		this.hideLine ();
		this.flickTimeLimit = 1;
		this.flickTimes = 0;
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		//檢查是否為相同的線條
		if(this.lineIndex  == winLineDetail.LineNo){
			this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
			//變更線條的顏色
			this.sr.sprite = this.lines[winLineDetail.SymbolCount - 1];
			this.isFirstSymbol = true;	
			this.sr.enabled = true;
			this.animation["54FlickerLine"].time = 0;
			this.animation.Play("54FlickerLine");
		}
	}

	/// <summary>
	/// 三次閃燈
	/// </summary>

	protected virtual void goToFlickThreeTime (IEvent eve) {
		// Same flow as the single flicker, but with a limit of 3.
		this.hideLine ();
		this.flickTimeLimit = 3;
		this.flickTimes = 0;
		this.isFirstSymbol = false;

		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		//檢查是否為相同的線條
		if(this.lineIndex  == winLineDetail.LineNo){
			this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
			//變更線條的顏色
			this.sr.sprite = this.lines[winLineDetail.SymbolCount - 1];
			this.isFirstSymbol = true;	
			this.sr.enabled = true;
			this.animation["54FlickerLine"].time = 0;
			this.animation.Play("54FlickerLine");
		}
	}

	/// <summary>
	/// Shows the matching line with its plain sprite, with no animation, no amount and no flicker
	/// count.
	/// </summary>
	protected virtual void showLine(IEvent eve)
	{
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		//檢查是否為相同的線條
		if(this.lineIndex == winLineDetail.LineNo){
			//變更線條的顏色
			this.sr.sprite = this.lines[0];
			this.sr.enabled = true;
		}
	}
	/// <summary>
	/// 打亂展示
	/// </summary>
	protected virtual void goToFlickAllTheTime (IEvent eve) {
		// Does not hide other lines or set a limit, so several lines can flicker together; with
		// the -1 left by hideLine, no count stops them.
		ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
		//檢查是否為相同的線條
		if(this.lineIndex == winLineDetail.LineNo){
			this.amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
			//變更線條的顏色
			this.sr.sprite = this.lines[winLineDetail.SymbolCount - 1];
			this.sr.enabled = true;
			this.animation["54FlickerLine"].time = 0;
			this.animation.Play("54FlickerLine");
		}
	}
	/// <summary>
	/// 關閉閃爍結束line顯示
	/// </summary>
	protected void hideLine()
	{
		// Besides the flicker reset, this also clears the amount text and hides the number label.
		this.isFirstSymbol = false;
		this.sr.enabled = false;
		this.animation.Stop ("54FlickerLine");
		this.flickTimeLimit = -1;
		this.amount.text = string.Empty;
		this.numR.enabled = false;
	}

	protected void locked()
	{
		// Stops every animation but leaves the sprite, texts and counters as they are.
		this.animation.Stop();
	}
	/// <summary>
	/// 初始化數據
	/// </summary>
	protected void initObjData()
	{
		// lData maps the line index to a folder under Sprites/Common/lines, and every sprite in
		// that folder is loaded into lines.
		this.lines = Resources.LoadAll<Sprite>("Sprites/Common/lines/" + lData.getLineFileNameByLineNum(this.lineIndex));
	}
}
