// Scene GamePlay.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	public static void GamePlay()
	{
	}
}
