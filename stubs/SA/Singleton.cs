// Stand-in for the saved-games plugin's singleton base (SA.Common.Pattern.Singleton): the one object
// is made when first asked for.
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        private static T instance;

        public static T Instance => instance ? instance : instance = new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
