// The build's scenes, built in code with only the objects and fields that the scripts use.
// Each builder runs while the engine holds back Awake; the engine wakes the scene afterwards.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>0 Loading: StartGame fills its bar and loads Main.</summary>
	public static void Loading()
	{
		GameObject canvas = Obj("Canvas");
		StartGame start = Obj<StartGame>("StartGame", canvas);
		start.Bar = Obj<Image>("Bar", canvas);
		start.Bar.fillAmount = 0f;
		Fill(canvas);
	}

	/// <summary>3 LeaderBoard: LeaderBoardManager and the Back button (Test).</summary>
	public static void LeaderBoard()
	{
		GameObject canvas = Obj("Canvas");
		LeaderBoardManager board = Obj<LeaderBoardManager>("LeaderBoardManager", canvas);
		board.hasServices = true;
		board.defaultIcon = new Texture2D(64, 64) { name = "defaultIcon" };
		Obj<Test>("Back", canvas);
		Fill(canvas);
	}
}
