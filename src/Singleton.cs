/*
 * Keeps one persistent instance per type: the first object to wake becomes Instance and survives
 * scene loads, while any later copy destroys its own game object.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    //T为需要的类型
    private static T _instance;
    public static T Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);//删除本模块
        }
    }
}
