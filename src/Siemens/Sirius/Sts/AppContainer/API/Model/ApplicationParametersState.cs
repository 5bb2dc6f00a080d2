/*
 * Mutable starting parameters for SimulationState: a current-limiting flag plus separate
 * current-limit and voltage-ramp groups.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class ApplicationParametersState : IApplicationParameters
    {
        public bool IsCurrentLimiting { get; set; }
        public CurrentLimitingState CurrentLimiting { get; set; }
        public VoltageRampState VoltageRamp { get; set; }

    }
}
