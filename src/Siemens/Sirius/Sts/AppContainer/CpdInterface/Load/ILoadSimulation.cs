/*
 * Load step elements: a class-based switch, load type and class lists, torque and inertia inputs,
 * a load torque chart and starting times.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Load
{
    public interface ILoadSimulation
    {
        CpdBooleanInputElement IsSimulationBasedOnLoadClass { get; }
        CpdListInputElement LoadType { get; }
        CpdListInputElement LoadClassType { get; }
        /// <summary>
        /// A list element here, whereas IApplicationParametersSimulation uses a numeric element and
        /// ILoadClassInputs uses an enum.
        /// </summary>
        CpdListInputElement RelStartingCurrentLimit { get; }
        CpdTextInputElement LoadLabel { get; }
        CpdTextInputElement CustomLoad { get; }
        /// <summary>
        /// A text element here, while ILoadTypeInputs stores inertia as a double.
        /// </summary>
        CpdTextInputElement MomentOfInertia { get; }
        CpdNumericInputElement LoadShaft { get; }
        CpdNumericInputElement TorqueAtRatedSpeed { get; }
        CpdListInputElement MomentOfInertiaEstimationMethod { get; }
        CpdChartElement SelectedLoadTorqueChart { get; }
        CpdNumericInputElement StartingTime { get; }
        CpdNumericInputElement RealStartingTime { get; }
        CpdListInputElement StartingMethod { get; }
    }
}
