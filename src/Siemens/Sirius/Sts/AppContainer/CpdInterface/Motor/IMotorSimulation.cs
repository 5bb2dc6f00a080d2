/*
 * Motor step elements: requested ratings, poles and service factor with an auto-selection switch,
 * plus a label, MotorMlfb text and a torque chart.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Motor
{
    public interface IMotorSimulation
    {
        CpdTextInputElement MotorLabel { get; }
        CpdBooleanInputElement IsAutoSelectionWrtRatedCurrent { get; }
        CpdNumericInputElement RatedPower { get; }
        CpdNumericInputElement RatedCurrent { get; }
        CpdListInputElement NumberOfPoles { get; }
        CpdListInputElement ServiceFactor { get; }
        CpdNumericInputElement RatedTorque { get; }
        CpdTextInputElement MotorMlfb { get; }
        CpdChartElement SelectedMotorTorqueChart { get; }
        /// <summary>
        /// The Actual elements sit beside RatedPower, RatedCurrent and RatedTorque; the interface
        /// keeps requested and actual values separate without linking them.
        /// </summary>
        CpdNumericInputElement ActualRatedPower { get; }
        CpdNumericInputElement ActualRatedCurrent { get; }
        CpdNumericInputElement ActualRatedTorque { get; }
        CpdNumericInputElement ActualRelBreakDownTorque { get; }
        CpdNumericInputElement ActualRelPullupTorque { get; }
    }
}
