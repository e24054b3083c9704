/*
 * Base component with empty virtual hooks for level events; GameManager calls them, and subclasses
 * override only the events they handle.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
    public virtual void OnLevelStart() { }
    public virtual void OnLevelFailed() { }
    public virtual void OnLevelRestart() { }
    public virtual void OnLevelRevive() { }
    public virtual void OnLevelPaused() { }
    public virtual void OnLevelResume() { }
    public virtual void OnLevelComplete() { }
    public virtual void OnTaskComplete() { }
    public virtual void OnFreeTimeWatchVideo() { }
}
