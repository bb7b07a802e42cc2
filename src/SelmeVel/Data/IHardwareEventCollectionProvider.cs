/*
 * Exposes the hardware events that a provider can raise.
 */
using System.Collections.Generic;

namespace SelmeVel.Data
{
    public interface IHardwareEventProvider
    {
        IEnumerable<HardwareEvent> HardwareEvents { get; }
    }
}
