/*
 * The bindings are made once, in the constructor. Interfaces are bound to single shared instances,
 * views to mediators, and events to the commands they run. The game string changes only the line
 * and line-box mediators. The other bindings mix Chicken, Samba and TypeJ classes for both games.
 */
using GamesEvent;
using ReelEvent;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Binds each interface to its class, each view to its mediator and each command to the event that runs
/// it. Chicken and Samba differ only in the mediators of the lines and line boxes.
/// </summary>
public class GameContext : MVCSContext
{
    /// <summary>
    /// These are compared with == to GameBootstrap.game, so the match is exact and case-sensitive.
    /// </summary>
    public const string CHICKEN = "Chicken";
    public const string SAMBA = "Samba";

    public GameContext(MonoBehaviour view, string game) : base(view)
    {
        // Each interface is bound as a singleton, so LoginReply, the commands and the mediators
        // all read and write the same data objects.
        injectionBinder.BindSingleton<IGameData, GameData>();
        injectionBinder.BindSingleton<IGameState, GameState>();
        injectionBinder.BindSingleton<IGameObj, GameObj>();
        injectionBinder.BindSingleton<IReelData, ReelData>();
        injectionBinder.BindSingleton<IMathRNG, MathRNG>();
        injectionBinder.BindSingleton<IMathStrips, MathStrips>();
        injectionBinder.BindSingleton<ILineData, LineData>();
        injectionBinder.BindSingleton<ILinesPositionData, LinesPositionData>();
        injectionBinder.BindSingleton<IRollWinTime, RollWinTime>();
        injectionBinder.BindSingleton<IBaseGameHistory, BaseGameHistory>();
        injectionBinder.BindSingleton<IFreeGameHistory, FreeGameHistory>();
        injectionBinder.BindSingleton<IGambleGameHistory, GambleGameHistory>();
        injectionBinder.BindSingleton<IRecoveryGameState, RecoveryGameState>();
        injectionBinder.BindSingleton<IBaseGameRecovery, BaseGameRecovery>();
        injectionBinder.BindSingleton<IFreeGameRecovery, FreeGameRecovery>();
        injectionBinder.BindSingleton<IPlatFormService, PlatFormService>();
        injectionBinder.BindSingleton<IFunctionSetting, FunctionSetting>();

        mediationBinder.Bind<VersionMsgView, VersionMsgMediator>();
        mediationBinder.Bind<RightMsgView, RightMsgMediator>();
        mediationBinder.Bind<PlayerWinView, PlayerWinMediator>();
        mediationBinder.Bind<ChickenAddMultiplierView, ChickenAddMultiplierMediator>();
        mediationBinder.Bind<MaskView, ChickenMaskMediator>();
        mediationBinder.Bind<GameMainCameraView, ChickenGameMainCameraMediator>();
        mediationBinder.Bind<FreeGameMainCameraView, ChickenFreeGameMainCameraMediator>();
        mediationBinder.Bind<LineAndBetView, ChickenLineAndBetMediator>();
        mediationBinder.Bind<AutoPlayButtonView, AutoPlayButtonTypeJMediator>();
        mediationBinder.Bind<SpeedButtonView, SpeedButtonTypeJMediator>();
        mediationBinder.Bind<HelpButtonView, HelpButtonTypeJMediator>();
        mediationBinder.Bind<FreeTimesView, ChickenFreeTimesTypeJMediato>();
        mediationBinder.Bind<FreeCompleteBoardView, ChickenFreeCompleteBoardMediator>();
        mediationBinder.Bind<ReelExpectView, ChickenReelExpectMeidator>();
        mediationBinder.Bind<ReelView, ChickenReelMediator>();
        // The symbol mediator is the same for both games.
        mediationBinder.Bind<SymbolView, SambaSymbolMediator>();
        // Any string other than SAMBA, including an unknown one, gets Chicken's line mediators.
        if (game == SAMBA)
        {
            mediationBinder.Bind<LineView, LineMediator>();
            // In Samba the boxes are grid cells, 15 of them, rather than one box per pay line.
            mediationBinder.Bind<LineBoxView, SambaLineBoxMediator>();
        }
        else
        {
            mediationBinder.Bind<LineView, ChickenLineMediator>();
            mediationBinder.Bind<LineBoxView, ChickenLineGameLineBoxMediator>();
        }

        // Both start commands are bound to ContextEvent.START, so both run when the context
        // launches.
        commandBinder.Bind<ChickenStartCommand>(ContextEvent.START);
        commandBinder.Bind<SambaOnlineLoadBundleCommand>(ContextEvent.START);
        // GET_RNG is sent by the spin reply, so the reels stop on the given stops.
        commandBinder.Bind<ChickenStopReelCommand>(GameEvents.GET_RNG);
        // Reel stop has two commands bound. Pooled lets the context reuse SambaShowWinOverCommand
        // instances instead of making one on each dispatch.
        commandBinder.Bind<SambaShowWinOverCommand>(GameEvents.ON_ALL_REEL_IS_STOPED);
        commandBinder.Pooled<SambaShowWinOverCommand>();
        commandBinder.Bind<ChickenShowWebWinLineCommand>(GameEvents.ON_ALL_REEL_IS_STOPED);
        // The auto-play button mediator sends START_AUTO_PLAY when a click turns auto-play on.
        commandBinder.Bind<SambaAutoPlayCommand>(GameEvents.START_AUTO_PLAY);
        commandBinder.Bind<SambaFreeAddSymbolCommand>(ReelEvents.REEL_ADD_SYMBOL);
        commandBinder.Bind<AfterGambleCommand>(GameEvents.GAMBLE_RESULT);
    }
}
