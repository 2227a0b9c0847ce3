using UnityEngine;
using strange.extensions.mediation.impl;

/// <summary>
/// 遊戲共用mediator
/// </summary>
public class CommonMediator : EventMediator 
{
	/// <summary>
	/// 遊戲資訊
	/// </summary>
	[Inject]
	public IGameData game {get; set;}

	/// <summary>
	/// 遊戲狀態
	/// </summary>
	[Inject]
	public IGameState state {get; set;}

	/// <summary>
	/// 遊戲物件
	/// </summary>
	[Inject]
	public IGameObj objs {get; set;}
}
