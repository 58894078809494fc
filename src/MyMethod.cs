using UnityEngine;

namespace MyLibrary
{
    /// <summary>
    /// Shared helpers of the game's scripts.
    /// </summary>
    public class MyMethod
    {
        /// <summary>
        /// Instantiates the prefab at the Resources path under parent, with the local scale and position.
        /// </summary>
        public static GameObject _ObjectInstanceStartRetrun(string path, Transform parent, Vector3 scale, Vector3 position)
        {
            return _ObjectInstanceStartRetrun(Resources.Load(path) as GameObject, parent, scale, position);
        }

        /// <summary>
        /// Instantiates a loaded prefab under parent, with the local scale and position.
        /// </summary>
        public static GameObject _ObjectInstanceStartRetrun(GameObject prefab, Transform parent, Vector3 scale, Vector3 position)
        {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.transform.parent = parent;
            obj.transform.localScale = scale;
            obj.transform.localPosition = position;
            return obj;
        }

        /// <summary>
        /// Instantiates the prefab at the Resources path under parent, at scale one and position zero.
        /// </summary>
        public static GameObject _ObjectInstanceStartRetrun(string path, Transform parent)
        {
            return _ObjectInstanceStartRetrun(path, parent, Vector3.one, Vector3.zero);
        }

        /// <summary>
        /// Fades the object's widget from `from` to `to` over duration seconds; at the end the
        /// object's EndEvent (EndAnimeTarget) runs.
        /// </summary>
        public static void _setTweenAlpha(ref GameObject obj, float duration, float from, float to)
        {
            obj.GetComponent<UIWidget>().alpha = from;
            TweenAlpha tween = TweenAlpha.Begin(obj, duration, to);
            tween.eventReceiver = obj;
            tween.callWhenFinished = "EndEvent";
        }

        /// <summary>
        /// Euclid's algorithm.
        /// </summary>
        public static int GreatestCommonDivisor(int a, int b)
        {
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }
            return a;
        }
    }
}
