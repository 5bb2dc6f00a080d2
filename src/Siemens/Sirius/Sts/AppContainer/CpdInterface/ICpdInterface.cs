/*
 * Root of the simulation surface: six get-only properties, one per area, return the
 * additional-functions, application-parameter, environment-and-supply, load, motor and
 * soft-starter-selection interfaces. A consumer reaches every element by navigating from this
 * object and cannot replace an area.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.AdditionalFunctions;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.ApplicationParameters;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.EnvironmentAndSupply;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Load;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Motor;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface
{
    public interface ICpdInterface
    {
        IAdditionalFunctionsSimulation AdditionalFunctionsSimulation { get; }
        IApplicationParametersSimulation ApplicationParametersSimulation { get; }
        IEnvironmentAndSupplySimulation EnvironmentAndSupplySimulation { get; }
        ILoadSimulation LoadSimulation { get; }
        IMotorSimulation MotorSimulation { get; }
        ISoftStarterSelection SoftStarterSelection { get; }
    }
}
