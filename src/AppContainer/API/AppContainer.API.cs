/*
 * Two plain data holders for a motor and load simulation form. InputElements groups engine input
 * elements for environment, supply, motor and load, and CalculateFormDto carries the same kind of
 * form as raw strings. Neither type has logic; they only move values between layers.
 */
using AppContainer;
using AppContainer.API.InputObjects;
using AppContainer.API.OutputObjects;
using AppContainer.InputObjects;
using AppContainer.OutputObjects;
using Sts.Engine;

namespace AppContainer.API
{
    /// <summary>
    /// Every field is public and the constructor sets none of them, so each stays null until a
    /// caller assigns it.
    /// </summary>
    public class InputElements
    {
        public ListInputElement temperatureElement;
        public ListInputElement altitudeElement;
        public ListInputElement voltageElement;
        public ListInputElement frequencyElement;
        public BooleanInputElement autoSelectionViaRatedCurrentElement;
        public NumericInputElement ratedPowerElement;
        public NumericInputElement ratedCurrentElement;
        public ListInputElement numberOfPolesElement;
        public ListInputElement usedServiceFactorElement;
        public ListInputElement loadTypeElement;
        public NumericInputElement torqueAtRatedSpeedElement;
        /// <summary>
        /// Unlike the fields above, these three lack the Element suffix, but they hold list
        /// elements in the same way.
        /// </summary>
        public ListInputElement loadClassType;
        public ListInputElement moiEstimationMethod;
        public ListInputElement startingMethod;

        public InputElements()
        {
        }
    }

    /// <summary>
    /// Every value, including numbers and yes/no flags, is a string, so a consumer must parse and
    /// validate each one.
    /// </summary>
    public class CalculateFormDto
    {
        public string frequency { get; set; }
        public string operationalVoltage { get; set; }
        public string siteAltitude { get; set; }
        public string maxAmbientTemperature { get; set; }
        public string autoSelectionViaRatedCurrent { get; set; }
        public string ratedValue { get; set; }
        public string numberOfPoles { get; set; }
        public string usedServiceFactor { get; set; }
        public string simulationBasedOnLoadClass { get; set; }
        public string loadType { get; set; }
        public string loadClass { get; set; }
        public string estimatedStartingTime { get; set; }
        public string isCurrentLimiting { get; set; }
        public string relativeStartingCurrentLimit { get; set; }
        public string startingVoltage { get; set; }
        public string rampUpTime { get; set; }
        public string overloadProtection { get; set; }
        public string numberOfStarts { get; set; }
        public string onPeriod { get; set; }
        public string userActivity { get; set; }
    }
}
