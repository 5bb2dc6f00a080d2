/*
 * Groups the five mutable input parts of a simulation; StsAppContainer hands one to each
 * CpdInterface it creates.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class SimulationState
    {
        public EnvironmentAndSupplyState EnvironmentAndSupply { get; set; }
        public MotorState MotorState { get; set; }
        public LoadState LoadState { get; set; }
        public ApplicationParametersState ApplicationParameters { get; set; }
        public AdditionalFunctionsState AdditionalFunctions { get; set; }
    }
}
