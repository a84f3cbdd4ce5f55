// Scene GamePlay.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>2 GamePlay: the sniper level. GamePlayController shows the chosen level's object
	/// (Level_N, one per level number of a season), PlayerDamage, the MouseLooking view, the
	/// PauseMenu, PopUp and Loading prefabs.</summary>
	public static void GamePlay()
	{
		GameObject canvas = Obj("Canvas");
		GamePlayController gc = Obj<GamePlayController>("GamePlayController");
		gc.gameObject.AddComponent<AudioSource>();
		gc.CanvasObj = canvas;
		gc.Levels = new GameObject[6];
		for (int i = 0; i < gc.Levels.Length; i++) gc.Levels[i] = Obj("Level_" + (i + 1), null, false);
		gc.pauseMenu = Prefab("PauseMenu", g => { g.AddComponent<PauseMenu>(); g.AddComponent<AudioSource>(); });
		gc.PopObj = Prefab("PopUp", g => { g.AddComponent<PopUp>(); g.AddComponent<AudioSource>(); });
		gc.LoadingObj = Prefab("Loading", g => g.AddComponent<Loading>());
		Obj<PlayerDamage>("Player", canvas);
		Obj<MouseLooking>("Main Camera");
		Fill(canvas);
		Fill(gc.gameObject);
	}
}
