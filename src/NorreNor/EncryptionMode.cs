namespace NorreNor
{
    /// <summary>
    /// How a message is protected on the wire.
    /// </summary>
    public enum EncryptionMode
    {
        kNone,
    }
}
