namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     A provided buffer was too small to hold the data requested.
/// </summary>
public class ViGEmApiBufferTooSmallException : ArgumentException
{
    /// <summary>
    /// Raised for ViGEmApiErrorBufferTooSmall; no parameter name is attached.
    /// </summary>
    internal ViGEmApiBufferTooSmallException() : base(
        "A provided buffer was too small to hold the data requested.")
    {
    }
}
