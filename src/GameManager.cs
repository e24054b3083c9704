/*
 * Broadcasts level events. Each public method searches with FindObjectsOfType at call time for
 * every GameController on an active GameObject and calls the matching hook on each one. Because
 * the search runs on every call, controllers need no registration, but Unity does not define the
 * order of the results, so one hook should not rely on another having run first.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> 
{
	public void LevelComplete () 
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnLevelComplete();}
	}

	public void LevelFailed () 
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnLevelFailed();}
	}

	public void LevelPaused ()
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnLevelPaused();}
	}

	public void LevelResume ()
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnLevelResume();}
	}

	public void LevelStart()
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnLevelStart();}
	}

    public void LevelRestart()
    {
        GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
        foreach (GameController objs in OtherGameObjects) { objs.OnLevelRestart(); }
    }

    public void LevelRevive()
    {
        GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
        foreach (GameController objs in OtherGameObjects) { objs.OnLevelRevive(); }
    }

	public void TaskCompleted()
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnTaskComplete();}
	}

	public void WatchAdForTime()
	{
		GameController[] OtherGameObjects = FindObjectsOfType<GameController>();
		foreach (GameController objs in OtherGameObjects) {objs.OnFreeTimeWatchVideo();}
	}

	
	/// <summary>
	/// Forwards to MenuManager's int overload, which waits a further 1.7 real-time seconds after
	/// the load before hiding the loading screen.
	/// </summary>
	public void LoadScene(int SceneNo)
	{
		MenuManager.Instance.LoadScene(SceneNo);
	}

}
