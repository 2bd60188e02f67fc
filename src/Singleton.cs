/*
 * Two generic bases give each MonoBehaviour type T a static Instance. Instance returns the cached
 * object, or else searches the scene with FindObjectOfType, and Awake caches the first object to
 * wake. Singleton only logs an error and returns null when none is found. SingletonPermanent
 * instead builds a new GameObject with T, keeps its instance across scene loads, and destroys
 * later duplicates.
 */
using UnityEngine;
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {
                    Debug.LogError("An instance of " + typeof(T) +
                   " is needed in the scene, but there is none.");
                }
            }

            return instance;
        }
    }
    public virtual void Awake()
    {
        if (instance == null)
        {
            // The cast gives null if the subclass is not T, leaving the cache empty.
            instance = this as T;
        }
        else
        {
        }
    }
}

public class SingletonPermanent<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {
                    Debug.LogError("An instance of " + typeof(T) +
                   " is needed in the scene, but there is none.");

                    GameObject obj = new GameObject();
                    // AddComponent runs the new component's Awake at once, and if that reaches the
                    // base Awake, it caches the component before this assignment repeats it.
                    instance = obj.AddComponent<T>();
                }
            }

            return instance;
        }

    }
    public virtual void Awake()
    {
        DontDestroyOnLoad(this);

        if (instance == null)
        {
            instance = this as T;
        }
        else
        {
            // A later copy destroys its whole GameObject, so the first instance stays the only
            // one.
            Destroy(gameObject);
        }
    }


}
