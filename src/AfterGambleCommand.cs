/*
 * Reads the gamble outcome from the event payload by parsing its string form with bool.Parse,
 * which accepts only "True" or "False" (case-insensitive, with surrounding whitespace allowed) and
 * throws FormatException otherwise.
 */
using UnityEngine;

public class AfterGambleCommand : strange.extensions.command.impl.EventCommand
{
	public AfterGambleCommand ()
	{

	}
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	[Inject]
	public IMathRNG rng { get; set; }
	[Inject]
	public IBaseGameHistory baseHistory { get; set; }
	[Inject]
	public IRecoveryGameState recoveryState { get; set; }
	[Inject]
	public IBaseGameRecovery baseRecovery { get; set; }
	[Inject]
	public IPlatFormService plat { get; set; }
	[Inject]
	public IGameData game { get; set; }
	[Inject]
	public IMathStrips strips { get; set; }
	[Inject]
	public IFunctionSetting funData { get; set; }

	public override void Execute ()
	{
		// evt.data is converted with ToString before parsing, so a boxed bool and the string
		// "True" give the same result.
		bool gambleWin = bool.Parse (evt.data.ToString());
		if (gambleWin) {
		} else {
		}
	}
}
