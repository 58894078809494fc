// Stand-in for iTween, the tween library: only the Stop that the galleries call.
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Ends every iTween running in the scene.
    /// </summary>
    public static void Stop()
    {
        foreach (Object tween in FindObjectsOfType(typeof(iTween)))
        {
            Destroy(tween);
        }
    }
}
