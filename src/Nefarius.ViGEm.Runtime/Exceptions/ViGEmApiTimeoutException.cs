namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     An asynchronous operation timed out.
/// </summary>
public class ViGEmApiTimeoutException : TimeoutException
{
    /// <summary>
    /// Raised for ViGEmApiErrorTimeout; handlers for TimeoutException also catch it.
    /// </summary>
    internal ViGEmApiTimeoutException() : base(
        "The operation timed out.")
    {
    }
}
