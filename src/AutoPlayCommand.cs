using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using GamesEvent;

/// <summary>
/// Auto-play: turns it on and sends SPIN, then after each finished spin waits and sends the next one,
/// until auto-play is turned off or cancelled. A game's command picks the events it listens to.
/// </summary>
public class AutoPlayCommand : EventCommand
{
	[Inject]
	public IGameState state { get; set; }
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void Execute ()
	{
		state.autoPlayState = AutoPlayStates.AUTO_PLAY_ON;
		Listen (true);
		Retain ();
		dispatcher.Dispatch (GameEvents.SPIN);
	}

	protected virtual void Listen (bool IsListen)
	{
	}

	/// <summary>
	/// A spin starts; with auto-play turned off, auto-play ends here.
	/// </summary>
	protected void sping ()
	{
		if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF) {
			cancelAutoPlay ();
		}
	}

	/// <summary>
	/// A spin is over: the next one follows after a second, unless auto-play was turned off.
	/// </summary>
	protected void waitThanGoNext ()
	{
		if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF) {
			cancelAutoPlay ();
		} else {
			contextView.GetComponent<GameBootstrap> ().StartCoroutine (goNext ());
		}
	}

	private IEnumerator goNext ()
	{
		yield return new WaitForSeconds (1f);
		if (retain && state.autoPlayState == AutoPlayStates.AUTO_PLAY_ON) {
			dispatcher.Dispatch (GameEvents.SPIN);
		} else {
			cancelAutoPlay ();
		}
	}

	/// <summary>
	/// Turns auto-play off and ends it, with every listener removed.
	/// </summary>
	protected void cancelAutoPlay ()
	{
		state.autoPlayState = AutoPlayStates.AUTO_PLAY_OFF;
		Listen (false);
		Release ();
	}
}
