using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces;
using Nefarius.ViGEm.Runtime.Devices;

namespace Nefarius.ViGEm.Runtime;

/// <summary>
///     Creates virtual controllers.
/// </summary>
public static class ViGEmRuntime
{
    /// <summary>
    ///     Creates a new virtual DualSense controller and plugs it into the bus.
    /// </summary>
    /// <param name="subType">The model to emulate.</param>
    /// <returns>The new controller.</returns>
    /// <exception cref="Exceptions.ViGEmApiInvalidParameterException">Thrown when the model is not defined.</exception>
    /// <exception cref="Exceptions.ViGEmApiNoFreePortException">Thrown when there's no free port on the bus.</exception>
    public static IDualSenseController CreateDualSenseController(DualSenseControllerSubType subType)
    {
        // Refusals such as an unknown model or no free port surface as exceptions here. The caller
        // owns the result and must dispose it.
        return new DualSenseController(subType);
    }
}
