/*
 * Ramp inputs: starting voltage as a whole number and ramp-up time as a double.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces {
    public interface IVoltageRamp {
        int StartingVoltage { get; set; }
        double RampUpTime { get; set; }
    }
}
