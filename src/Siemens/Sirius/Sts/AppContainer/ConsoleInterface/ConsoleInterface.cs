/*
 * Console front end that runs one full input pass and reads results from the engine. DoCalculation
 * turns a flat CalculateFormDto into input objects and feeds them through AppInterface in a fixed
 * order: environment and supply, motor, load, application parameters, additional functions. The
 * read methods cast the adapter's Elements to a List and look elements up by id. SetLoad maps a
 * load type's display text to its key before sending it.
 */
using AppContainer.API;
using AppContainer.InputObjects;
using AppContainer.OutputObjects;
using Siemens.Sirius.Sts.AppContainer.Middleware;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Siemens.Sirius.Sts.AppContainer.ConsoleInterface
{
    public class ConsoleInterface : IConsoleInterface
    {
        /// <summary>
        /// Same adapter that appInterface wraps when StsAppContainer builds this, so reads here see
        /// updates sent through appInterface.
        /// </summary>
        private EngineAdapter engineAdapter;
        private AppInterface appInterface;

        public ConsoleInterface(EngineAdapter engineAdapter, AppInterface appInterface)
        {
            this.engineAdapter = engineAdapter;
            this.appInterface = appInterface;
        }

        public void DoCalculation(CalculateFormDto calculateForm)
        {
            appInterface.InputEnvironmentAndSupply(new EnvironmentAndSupply(
                calculateForm.frequency,
                calculateForm.operationalVoltage,
                calculateForm.maxAmbientTemperature,
                calculateForm.siteAltitude));

            // Lowercasing lets "True" or "False" match the exact checks in Motor and InputMotor; a
            // null flag throws here.
            appInterface.InputMotor(new Motor(calculateForm.autoSelectionViaRatedCurrent.ToLower(),
                                              calculateForm.ratedValue,
                                              calculateForm.numberOfPoles,
                                              calculateForm.usedServiceFactor));

            // bool.Parse accepts "true" or "false" in any case and throws FormatException on other
            // text, such as "". The torque percentage is passed as "".
            ILoadBuilder lb = new LoadBuilder();

            appInterface.InputLoad(
                lb.BuildDefaultLoad(
                    bool.Parse(calculateForm.simulationBasedOnLoadClass),
                    calculateForm.loadClass,
                    calculateForm.estimatedStartingTime,
                    calculateForm.loadType,
                    ""));

            // Lowercased so "False" counts as off in InputApplicationParameteres.
            appInterface.InputApplicationParameteres(new ApplicationParameters(
                calculateForm.isCurrentLimiting.ToLower(),
                calculateForm.startingVoltage,
                calculateForm.rampUpTime,
                calculateForm.relativeStartingCurrentLimit));

            appInterface.InputAdditionalFunctions(new AdditionalFunctions(
                calculateForm.overloadProtection,
                calculateForm.numberOfStarts,
                calculateForm.onPeriod));
        }

        /// <summary>
        /// Each lookup gives null for a missing id and throws InvalidCastException when the element
        /// has another type.
        /// </summary>
        public ElementSubset GetElementSubset()
        {
            var elements = (List<global::Sts.Engine.InputElementBase>)engineAdapter.Elements;

            return new ElementSubset
            {
                temperatureElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Environment.TemperatureElement"),
                altitudeElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Environment.AltitudeElement"),
                voltageElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Supply.VoltageElement"),
                frequencyElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Supply.FrequencyElement"),
                autoSelectionViaRatedCurrentElement = (global::Sts.Engine.BooleanInputElement)elements.Find(el => el.Id == "DataTab.Motor.AutoSelectionViaRatedCurrent"),
                ratedPowerElement = (global::Sts.Engine.NumericInputElement)elements.Find(el => el.Id == "DataTab.Motor.RatedPowerElement"),
                ratedCurrentElement = (global::Sts.Engine.NumericInputElement)elements.Find(el => el.Id == "DataTab.Motor.RatedCurrentElement"),
                numberOfPolesElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Motor.NumberOfPolesElement"),
                usedServiceFactorElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Motor.UsedServiceFactorElement"),
                loadTypeElement = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Load.LoadTypeElement"),
                loadClassType = (global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Load.LoadClassTypeElement")
            };
        }
        /// <summary>
        /// One starter per soft starter that the engine found for the inputs sent so far.
        /// </summary>
        public List<SoftStarter> DoMockSimulation()
        {
            // Maps each starter element into a SoftStarter in list order. A missing collection
            // leaves softStarters null, and ConvertAll then throws NullReferenceException.
            var elements = (List<global::Sts.Engine.InputElementBase>)engineAdapter.Elements;

            var softStarters = (global::Sts.Engine.VirtualUI.CollectionElement<global::Sts.Engine.SoftStarterElement>)elements.Find(el => el.Id == "SelectionTab.SoftStarters");

            return softStarters.Value.ConvertAll(starter => new SoftStarter(
                starter.ArticleNumber.Value,
                starter.MaxNumStartsPerHour.Value,
                starter.OverloadClass.Value,
                starter.RatedCurrent.Value,
                starter.ThermalLoadPercentage.Value,
                starter.RealStartingTime.Value.ToString(CultureInfo.InvariantCulture)));
        }

        public void SetLoad(string loadType)
        {
            var elements = (List<global::Sts.Engine.InputElementBase>)engineAdapter.Elements;

            ILoadBuilder lb = new LoadBuilder();

            // The item whose Value equals the given text supplies the Key that is sent. An unknown
            // text makes Items.Find return null, so reading Key throws. Torque is fixed at "100".
            var loadTypeKey = ((global::Sts.Engine.ListInputElement)elements.Find(el => el.Id == "DataTab.Load.LoadTypeElement")).Items.Find(l => l.Value == loadType).Key;

            appInterface.InputLoad(lb.BuildLoadBasedOnLoadType(loadTypeKey, "100"));

        }
    }
}
