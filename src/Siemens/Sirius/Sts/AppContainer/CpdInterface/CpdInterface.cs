/*
 * Builds the facade that groups the simulation sections of one engine session. The constructor
 * creates one NotificationService and passes it, with the same engine adapter, to every section.
 * All sections therefore share one handler list and one fallback path to the notification control.
 * Each configurator also receives its own slice of the saved SimulationState, while soft starter
 * selection receives none.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.AdditionalFunctions;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.ApplicationParameters;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.EnvironmentAndSupply;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Load;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Motor;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter;
using Siemens.Sirius.Sts.AppContainer.Middleware;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface
{
    public class CpdInterface : ICpdInterface
    {
        private readonly INotificationService notificationService;

        public IEnvironmentAndSupplySimulation EnvironmentAndSupplySimulation { get; }

        public IMotorSimulation MotorSimulation { get; }

        public ILoadSimulation LoadSimulation { get; }

        public IApplicationParametersSimulation ApplicationParametersSimulation { get; }

        public IAdditionalFunctionsSimulation AdditionalFunctionsSimulation { get; }

        public ISoftStarterSelection SoftStarterSelection { get; }

        public CpdInterface(IEngineAdapter engineAdapter, INotificationControl notificationControl, SimulationState state)
        {
            // Created first because every section below takes it as a constructor argument.
            notificationService = new NotificationService(engineAdapter, notificationControl);
            // When state is null, the ?. operator passes null to this configurator and to each one
            // below instead of throwing.
            EnvironmentAndSupplySimulation = new EnvironmentAndSupplyConfigurator(engineAdapter, notificationService, state?.EnvironmentAndSupply);
            MotorSimulation = new MotorConfigurator(engineAdapter, notificationService, state?.MotorState);
            LoadSimulation = new LoadConfigurator(engineAdapter, notificationService, state?.LoadState);
            ApplicationParametersSimulation = new ApplicationParametersSection(engineAdapter, notificationService, state?.ApplicationParameters);
            AdditionalFunctionsSimulation = new AdditionalFunctionsConfigurator(engineAdapter, notificationService, state?.AdditionalFunctions);
            // Takes no saved state, only the adapter and the shared notification service.
            SoftStarterSelection = new SoftStarterSelection(engineAdapter, notificationService);
        }
    }
}
