/*
 * NumberOfPoles casts straight to a pole count, but UsedServiceFactor casts to an index from 0 to
 * 6, so the two must be converted differently.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;

    public interface IMotorInputs
    {
        bool IsAutoSelectionWrtRatedCurrent { get; set; }
        double RatedPower { get; set; }
        double RatedCurrent { get; set; }
        NumberOfPoles NumberOfPoles { get; set; }
        ServiceFactor UsedServiceFactor { get; set; }
    }
}
