/*
 * Exposes the hardware actions that a provider offers for execution.
 */
using System.Collections.Generic;

namespace SelmeVel.Data
{
    public interface IHardwareActionProvider
    {
        IEnumerable<HardwareAction> HardwareActions { get; }
    }
}
