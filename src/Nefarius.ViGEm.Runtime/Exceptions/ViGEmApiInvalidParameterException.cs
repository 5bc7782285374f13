namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     A runtime API was invoked with invalid parameters.
/// </summary>
public class ViGEmApiInvalidParameterException : ArgumentException
{
    /// <summary>
    /// Raised for ViGEmApiErrorInvalidParameter; nothing identifies which argument was rejected.
    /// </summary>
    internal ViGEmApiInvalidParameterException() : base(
        "A runtime API was invoked with one or more invalid parameters. Check the API documentation to identify the error(s).")
    {
    }
}
