/*
 * Mutable environment and supply inputs: frequency and voltage as enum values, ambient temperature
 * and altitude as doubles, with no range checks.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class EnvironmentAndSupplyState : IEnvironmentAndSupply
    {
        public Frequency Frequency { get; set; }
        public Voltage Voltage { get; set; }
        public double MaxumumAmbientTemperature { get; set; }
        public double SiteAltitude { get; set; }
    }
}
