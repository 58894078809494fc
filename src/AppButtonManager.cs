using UnityEngine;

/// <summary>
/// Button of a gallery row; intArgument is the result number it opens.
/// </summary>
public class AppButtonManager : MonoBehaviour
{
    public int intArgument;
}
