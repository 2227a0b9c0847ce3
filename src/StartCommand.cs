using strange.extensions.command.impl;

/// <summary>
/// The command the context starts with: when the game must be updated it opens the store.
/// </summary>
public class StartCommand : EventCommand
{
	[Inject]
	public IGameData game { get; set; }

	public override void Execute ()
	{
		if (game.needUpdate) {
			openStore ();
		}
	}

	/// <summary>
	/// Opens the game's store page; each game names its own.
	/// </summary>
	protected virtual void openStore ()
	{
	}
}
