/*
 * Mutable motor inputs: an auto-selection flag, rated power and current as doubles, and pole count
 * and service factor as enums; both ratings can be set at once.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class MotorState : IMotorInputs
    {
        public bool IsAutoSelectionWrtRatedCurrent { get; set; }
        public double RatedPower { get; set; }
        public double RatedCurrent { get; set; }
        public NumberOfPoles NumberOfPoles { get; set; }
        public ServiceFactor UsedServiceFactor { get; set; }
    }
}
