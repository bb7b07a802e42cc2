/*
 * Exposes the hardware parameters that conditions can be checked against.
 */
using System.Collections.Generic;

namespace SelmeVel.Data
{
    public interface IHardwareParameterProvider
    {
        IEnumerable<HardwareParameter> HardwareParameters { get; }
    }
}
