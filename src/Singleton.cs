/*
 * Provides lazily created, scene-persistent singletons. Instance returns the last constructed
 * component of type T; if none exists, it adds one to a shared holder object that is kept across
 * scene loads.
 */
using UnityEngine;
using System.Collections;

public class SingletonManager {

    static private GameObject _gameObject = null;

    static public GameObject gameObject
    {
        get
        {
            if (_gameObject == null)
            {
                _gameObject = new GameObject("-SingletonManager");
                GameObject.DontDestroyOnLoad(_gameObject);
            }
            return _gameObject;
        }
    }
    
}

public class Singleton<T> : MonoBehaviour where T : class
{
    protected static T _instance;
    public Singleton()
    {
        // Every constructed instance overwrites _instance, so the most recently created one
        // becomes the singleton.
        _instance = this as T;
    }   
    static Singleton()
    {
    }
	
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
            }
            return _instance;
        }
    }

    public static void Instantiate()
    {
        _instance = Instance;
    }

    public void ExecuteAfterCoroutine(System.Collections.IEnumerator coroutine, System.Action action)
    {
        StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
    }

    /// <summary>
    /// Runs action only after the given coroutine finishes, with both running on this component.
    /// </summary>
    public System.Collections.IEnumerator ExecuteAfterCoroutineActual(System.Collections.IEnumerator coroutine, System.Action action)
    {
        yield return StartCoroutine(coroutine);
        action();
    }
}
