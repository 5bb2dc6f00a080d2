/*
 * Frequency and Voltage use enums whose values equal hertz and volts; temperature and altitude are
 * free doubles.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;

    public interface IEnvironmentAndSupply
    {
        Frequency Frequency { get; set; }
        Voltage Voltage { get; set; }
        double MaxumumAmbientTemperature { get; set; }
        double SiteAltitude { get; set; }
    }
}
