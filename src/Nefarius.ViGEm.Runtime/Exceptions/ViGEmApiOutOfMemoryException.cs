namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     There isn't enough memory to satisfy this action.
/// </summary>
public class ViGEmApiOutOfMemoryException : OutOfMemoryException
{
    /// <summary>
    /// Derives from OutOfMemoryException, so handlers for that type also catch it.
    /// </summary>
    internal ViGEmApiOutOfMemoryException() : base(
        "There isn't enough memory left to satisfy this action.")
    {
    }
}
