namespace MyLibrary.Struct_DataBox
{
    /// <summary>
    /// Kind of sound registered with AudioManager.
    /// </summary>
    public enum enumSoundType
    {
        BGM,
        SE,
    }
}
