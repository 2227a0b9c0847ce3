/*
 * Sets nowIconIndex to 3 on reels 1 through 4 on each run, leaving index 0 as it was.
 */
using UnityEngine;

public class SambaFreeAddSymbolCommand : strange.extensions.command.impl.EventCommand
{
	public SambaFreeAddSymbolCommand ()
	{
	}

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
	public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }
	[Inject]
	public IReelData reelData { get; set; }

	public override void Execute ()
	{
		reelData.nowIconIndex [1] = 3;
		reelData.nowIconIndex [2] = 3;
		reelData.nowIconIndex [3] = 3;
		reelData.nowIconIndex [4] = 3;
	}
}
