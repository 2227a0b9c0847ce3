/*
 * Overrides openStore to open the game's store page, then quit the application.
 */
using UnityEngine;

public class ChickenStartCommand : StartCommand
{

	public ChickenStartCommand ()
	{

	}

	protected override void openStore ()
	{
		Application.OpenURL ("market://details?id=com.Company.chicken");
		Application.Quit();
	}
}
