/*
 * MomentOfInertia sits beside its calculation method, starting time and starting method, matching
 * ILoadBuilder's manual and starting-time inertia builders. The torque percentage is a whole
 * number.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;

    public interface ILoadTypeInputs
    {
        string LoadCurveType { get; set; }
        int PercentageTorqueAtRatedSpeed { get; set; }
        double MomentOfInertia { get; set; }
        double StartingTimeForMoICalculation { get; set; }
        string MomentOfInertiaCalculationMethod { get; set; }
        string StartingMethod { get; set; }
    }
}
