/*
 * All four settings are list elements here, although IEnvironmentAndSupply stores temperature and
 * altitude as doubles.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.EnvironmentAndSupply
{
    public interface IEnvironmentAndSupplySimulation
    {
        CpdListInputElement Frequency { get; }
        CpdListInputElement Voltage { get; }
        CpdListInputElement Temperature { get; }
        CpdListInputElement Altitude { get; }
    }
}
