namespace Nefarius.ViGEm.Runtime.Util;

/// <summary>
///     Math helpers.
/// </summary>
internal static class MathUtil
{
    /// <summary>
    ///     Maps a value linearly from one range onto another.
    /// </summary>
    /// <param name="oldMin">The lower bound of the value's range.</param>
    /// <param name="oldMax">The upper bound of the value's range.</param>
    /// <param name="newMin">The lower bound of the new range.</param>
    /// <param name="newMax">The upper bound of the new range.</param>
    /// <param name="value">The value.</param>
    /// <returns>The value in the new range.</returns>
    internal static int ConvertRange(int oldMin, int oldMax, int newMin, int newMax, int value)
    {
        // oldMax must differ from oldMin, and the product must fit in an int. Division truncates
        // toward zero: -32768..32767 onto 0..255 maps 0 to 127.
        return newMin + (value - oldMin) * (newMax - newMin) / (oldMax - oldMin);
    }
}
