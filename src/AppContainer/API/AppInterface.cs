/*
 * Drives the simulation engine through one adapter. Each Input method takes a string-valued input
 * object and forwards its fields to the engine as Invoke calls, keyed by dotted element paths. The
 * Get methods read chart elements back out of the adapter's element list by id. Yes/no choices
 * travel as the strings "true" and "false", and the Input methods branch on them to decide which
 * dependent values to send. The order of caller invocations is the order the engine receives
 * updates.
 */
using System;
using System.Collections.Generic;
using AppContainer.InputObjects;
using AppContainer.OutputObjects;
using Sts.Engine;
using Siemens.Sirius.Sts.AppContainer.Middleware;

namespace AppContainer.API
{
    public class AppInterface : IApp
    {
        private readonly IEngineAdapter engineAdapter;

        public AppInterface(IEngineAdapter adapter)
        {
            engineAdapter = adapter;
        }

        public void ChangeSettings(AppContainer.InputObjects.Settings settings)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends frequency, voltage, ambient temperature and site altitude in that order, each as
        /// its own Invoke with the raw string.
        /// </summary>
        public void InputEnvironmentAndSupply(EnvironmentAndSupply environmentAndSupply)
        {
            engineAdapter.Invoke("Update.DataTab.Supply.FrequencyElement", environmentAndSupply.frequency);
            engineAdapter.Invoke("Update.DataTab.Supply.VoltageElement", environmentAndSupply.voltage);
            engineAdapter.Invoke("Update.DataTab.Environment.TemperatureElement", environmentAndSupply.maxumumAmbientTemperature);
            engineAdapter.Invoke("Update.DataTab.Environment.AltitudeElement", environmentAndSupply.siteAltitude);
        }

        public void InputMotor(Motor motor)
        {
            // The mode flag goes first, then one rating. The test is exact and case-sensitive:
            // only "false" sends rated power, and any other string, even "False", sends rated
            // current. Motor stores the rating as current only for "true", so callers must pass
            // lowercase "true" or "false" for the stored and sent fields to match.
            engineAdapter.Invoke("Update.DataTab.Motor.AutoSelectionViaRatedCurrent", motor.isAutoSelectionWrtRatedCurrent);
            if(motor.isAutoSelectionWrtRatedCurrent == "false")
            {
                engineAdapter.Invoke("Update.DataTab.Motor.RatedPowerElement", motor.ratedPower);
            }
            else
            {
                engineAdapter.Invoke("Update.DataTab.Motor.RatedCurrentElement", motor.ratedCurrent);
            }
            engineAdapter.Invoke("Update.DataTab.Motor.NumberOfPolesElement", motor.numberOfPoles);
            engineAdapter.Invoke("Update.DataTab.Motor.UsedServiceFactorElement", motor.usedServiceFactor);
        }

        public void InputLoad(Load load)
        {
            // Only exactly "false" takes the curve-type path. Any other value sends the load class
            // and also the estimated starting time as the graph tab's real starting time.
            engineAdapter.Invoke("Update.DataTab.Load.simulationBasedOnLoadClass", load.isSimulationBasedOnLoadClass);
            if(load.isSimulationBasedOnLoadClass == "false")
            {
                engineAdapter.Invoke("Update.DataTab.Load.LoadTypeElement", load.loadCurveType);
            }
            else
            {
                engineAdapter.Invoke("Update.DataTab.Load.LoadClassTypeElement", load.loadClass);
                engineAdapter.Invoke("Update.GraphTab.RealStartingTime", load.estimatedStartingTime);
            }
            
        }

        public void InputApplicationParameteres(ApplicationParameters applicationParameters)
        {
            // The flag is always sent. The relative limit follows unless the flag is exactly
            // "false", so "False" or "" would still send it.
            engineAdapter.Invoke("Update.GraphTab.IsCurrentLimiting", applicationParameters.startWithCurrentLimiting);
            if(applicationParameters.startWithCurrentLimiting != "false")
            {
                engineAdapter.Invoke("Update.GraphTab.RelStartingCurrent", applicationParameters.relativeStartingCurrentLimit);
            }
        }

        public void InputAdditionalFunctions(AdditionalFunctions additionalFunctions)
        {
            // Opens the additional-functions step with an empty value, sets overload protection,
            // then invokes the cancel button with "true", in this order.
            engineAdapter.Invoke("Update.SelectionTab.OpenAdditionalFunctions", "");
            engineAdapter.Invoke("Update.AdditionalFunctions.MotorOverloadProtection", additionalFunctions.overloadProtection);
            engineAdapter.Invoke("Update.AdditionalFunctions.CancelButton", "true");
        }

        /// <summary>
        /// List.Find returns null when no element has the id, so this returns null then. A
        /// non-chart match or a non-List Elements throws InvalidCastException. The other two chart
        /// getters work the same way.
        /// </summary>
        public Sts.Engine.ChartElement GetTorqueOverSpeedChart()
        {
            return (Sts.Engine.ChartElement)((List<InputElementBase>)engineAdapter.Elements).Find(el => el.Id == "GraphTab.TorqueChart");
        }

        public Sts.Engine.ChartElement GetCurrentOverSpeedChart()
        {
            return (Sts.Engine.ChartElement)((List<InputElementBase>)engineAdapter.Elements).Find(el => el.Id == "GraphTab.CurrentChart");
        }

        public Sts.Engine.ChartElement GetStarterCycleChart()
        {
            return (Sts.Engine.ChartElement)((List<InputElementBase>)engineAdapter.Elements).Find(el => el.Id == "SelectionTab.SoftStartCycleChart");
        }

        public void NewSimulation()
        {
            engineAdapter.Invoke("NewSimulation", "");
        }

        public void OpenSimulation(string path)
        {
            throw new NotImplementedException();
        }

        public void SelectLoadFromRepository()
        {
            throw new NotImplementedException();
        }

        public void SelectMotorFromRepository()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Typed references to single engine input elements, filled by id in
    /// ConsoleInterface.GetElementSubset.
    /// </summary>
    public class ElementSubset
    {
        public Sts.Engine.ListInputElement temperatureElement;

        public Sts.Engine.ListInputElement altitudeElement;

        public Sts.Engine.ListInputElement voltageElement;

        public Sts.Engine.ListInputElement frequencyElement;

        public Sts.Engine.BooleanInputElement autoSelectionViaRatedCurrentElement;

        public Sts.Engine.NumericInputElement ratedPowerElement;

        public Sts.Engine.NumericInputElement ratedCurrentElement;

        public Sts.Engine.ListInputElement numberOfPolesElement;

        public Sts.Engine.ListInputElement usedServiceFactorElement;

        public Sts.Engine.ListInputElement loadTypeElement;

        public Sts.Engine.NumericInputElement torqueAtRatedSpeedElement;

        public Sts.Engine.ListInputElement loadClassType;

        public Sts.Engine.ListInputElement moiEstimationMethod;

        public Sts.Engine.ListInputElement startingMethod;
    }

}
