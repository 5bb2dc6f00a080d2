/*
 * Mutable inputs for load-type mode. They hold the curve type, the torque percentage at rated
 * speed as an int, and the moment of inertia with its calculation method, starting method and
 * starting time.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class LoadTypeInputs : ILoadTypeInputs
    {
        public string LoadCurveType { get; set; }
        public int PercentageTorqueAtRatedSpeed { get; set; }
        public double MomentOfInertia { get; set; }
        public string MomentOfInertiaCalculationMethod { get; set; }
        public string StartingMethod { get; set; }
        public double StartingTimeForMoICalculation { get; set; }
    }
}
