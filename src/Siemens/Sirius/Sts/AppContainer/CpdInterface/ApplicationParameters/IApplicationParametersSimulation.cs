/*
 * Display elements for the application-parameter step: section texts, a current-limiting switch,
 * relative and absolute pairs for starting current limit and starting torque, starting voltage,
 * starting times, and torque and current charts over speed.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.ApplicationParameters
{
    public interface IApplicationParametersSimulation
    {
        CpdTextInputElement SectionHeader { get; }
        /// <summary>
        /// Both descriptions use the base CpdInputElement type rather than a specific element kind.
        /// </summary>
        CpdInputElement YesDescription { get; }
        CpdInputElement NoDescription { get; }
        CpdBooleanInputElement IsCurrentLimiting { get; }
        CpdTextInputElement CurrentLimitingText { get; }
        CpdTextInputElement VoltageRampText { get; }
        CpdNumericInputElement StartingVoltage { get; }
        CpdChartElement TorqueOverSpeedChart { get; }
        CpdChartElement CurrentOverSpeedChart { get; }
        /// <summary>
        /// ILoadSimulation also exposes an element with this name.
        /// </summary>
        CpdBooleanInputElement IsSimulationBasedOnLoadClass { get; }
        CpdNumericInputElement RelativeStartingCurrentLimit { get; }
        CpdNumericInputElement AbsoluteStartingCurrentLimit { get; }
        CpdNumericInputElement RelativeStartingTorque { get; }
        CpdNumericInputElement AbsoluteStartingTorque { get; }
        CpdNumericInputElement RealStartingTime { get; }
        CpdNumericInputElement StartingTime { get; }
    }
}
