/*
 * Mutable voltage ramp: starting voltage as an int and ramp-up time as a double.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class VoltageRampState : IVoltageRamp
    {
        public int StartingVoltage { get; set; }
        public double RampUpTime { get; set; }
    }
}
