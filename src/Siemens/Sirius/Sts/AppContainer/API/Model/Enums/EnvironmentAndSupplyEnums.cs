/*
 * Each member's integer value equals its volts or hertz, so (int)Voltage.Voltage_690 is 690.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Enums
{
    public enum Voltage
    {
        Voltage_400 = 400,
        Voltage_500 = 500,
        Voltage_690 = 690
    }

    public enum Frequency
    {
        Frequency_50Hz = 50,
        Frequency_60Hz = 60
    }
}
