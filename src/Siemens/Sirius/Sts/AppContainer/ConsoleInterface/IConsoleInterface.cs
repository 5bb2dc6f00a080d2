/*
 * Console entry points: DoCalculation takes the all-string CalculateFormDto, DoMockSimulation
 * returns soft starters, and SetLoad takes the load type as text.
 */
using AppContainer.API;
using AppContainer.InputObjects;
using AppContainer.OutputObjects;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.ConsoleInterface {
    public interface IConsoleInterface {
        void DoCalculation(CalculateFormDto calculateForm);
        List<SoftStarter> DoMockSimulation();
        ElementSubset GetElementSubset();
        void SetLoad(string loadType);
    }
}
