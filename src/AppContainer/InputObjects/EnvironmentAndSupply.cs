/*
 * Immutable strings for supply frequency and voltage, ambient temperature and site altitude.
 * AppInterface.InputEnvironmentAndSupply forwards all four to the engine without parsing them.
 */
namespace AppContainer.InputObjects
{
    public class EnvironmentAndSupply
    {
        public readonly string frequency;
        public readonly string voltage;
        public readonly string maxumumAmbientTemperature;
        public readonly string siteAltitude;

        public EnvironmentAndSupply(string frequency, string voltage, string maxumumAmbientTemperature, string siteAltitude)
        {
            this.frequency = frequency;
            this.voltage = voltage;
            this.maxumumAmbientTemperature = maxumumAmbientTemperature;
            this.siteAltitude = siteAltitude;
        }
    }
}
