/*
 * Declares an empty GameControllerSingleton built on Singleton<GameControllerSingleton>.
 */
using UnityEngine;

public class GameControllerSingleton : Singleton<GameControllerSingleton> {

}
