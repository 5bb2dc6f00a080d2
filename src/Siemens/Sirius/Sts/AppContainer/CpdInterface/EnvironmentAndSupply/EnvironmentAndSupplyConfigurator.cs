/*
 * Binds four list input elements for supply frequency, supply voltage, temperature and altitude,
 * found by Id in the engine adapter's element collection, and seeds them from an
 * environment-and-supply model. The constructor keeps the adapter's elements as a list and
 * immediately runs the instantiation method. An empty list leaves every property null. A default
 * model leaves the wrappers bound but unseeded. Temperature and altitude are written with
 * invariant culture, and a zero value falls back to fixed text.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;
using Sts.Engine.VirtualUI;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.EnvironmentAndSupply
{
    public class EnvironmentAndSupplyConfigurator : IEnvironmentAndSupplySimulation
    {
        /// <summary>
        /// The adapter's element collection viewed as a List, so Find can search it by Id; assigned
        /// only in the constructor.
        /// </summary>
        private List<InputElementBase> stsElements;

        public CpdListInputElement Frequency { get; private set; }
        public CpdListInputElement Voltage { get; private set; }
        public CpdListInputElement Temperature { get; private set; }
        public CpdListInputElement Altitude { get; private set; }

        public EnvironmentAndSupplyConfigurator(Middleware.IEngineAdapter engineAdapter,
            INotificationService notificationService,
            IEnvironmentAndSupply environmentAndSupply)
        {
            // The as-conversion is a reference conversion, so this holds the adapter's own
            // collection and not a copy, and later lookups see its current contents.
            this.stsElements = engineAdapter.Elements as List<InputElementBase>;

            InstatiateEnvironmentAndSupplyElements(environmentAndSupply);
        }

        /// <summary>
        /// This method is public and may run again after construction; each call replaces all four
        /// wrappers with new ones built from the current element list.
        /// </summary>
        public void InstatiateEnvironmentAndSupplyElements(IEnvironmentAndSupply environmentAndSupply)
        {
            if (!this.stsElements.Any())
            {
                return;
            }

            // Find returns the first element whose Id matches, or null when none does; the
            // explicit cast throws InvalidCastException if the match is not a ListInputElement.
            this.Frequency = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                              element.Id == "DataTab.Supply.FrequencyElement"));

            this.Voltage = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                              element.Id == "DataTab.Supply.VoltageElement"));

            this.Temperature = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                              element.Id == "DataTab.Environment.TemperatureElement"));

            this.Altitude = new CpdListInputElement(
                 (ListInputElement)this.stsElements.Find(element =>
                                                                element.Id == "DataTab.Environment.AltitudeElement"));
            // The wrappers are created before this check, so callers get bound elements even when
            // no model is supplied.
            if (environmentAndSupply == default)
            {
                return;
            }

            // The int cast makes the text the integer form of the value, so a value whose integer
            // form is 60 is written as "60".
            this.Frequency.Value = ((int)environmentAndSupply.Frequency).ToString();
            this.Voltage.Value = ((int)environmentAndSupply.Voltage).ToString();

            // Zero counts as "not set": 0 gives "40", while 45.5 gives "45.5" with a dot in every
            // culture.
            this.Temperature.Value = environmentAndSupply.MaxumumAmbientTemperature != 0 ? environmentAndSupply.MaxumumAmbientTemperature.ToString(System.Globalization.CultureInfo.InvariantCulture) : "40";
            // The same zero rule as temperature applies, with "1000" as the fallback text.
            this.Altitude.Value = environmentAndSupply.SiteAltitude != 0 ? environmentAndSupply.SiteAltitude.ToString(System.Globalization.CultureInfo.InvariantCulture) : "1000";
        }
    }
}
