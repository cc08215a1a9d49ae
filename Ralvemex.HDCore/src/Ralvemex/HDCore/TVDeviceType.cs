namespace Ralvemex.HDCore
{
    /// <summary>
    /// External TV devices that can be switched off, stored as the setup's list index.
    /// </summary>
    public enum TVDeviceType
    {
        Samsung = 0,
        None = 1
    }
}
