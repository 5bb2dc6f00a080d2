/*
 * Contract for driving a simulation: start a new one or open one from a path, feed motor, load,
 * environment, function and parameter inputs, change settings, or pick a motor or load from a
 * repository.
 */
using AppContainer.InputObjects;

namespace AppContainer.API
{
    interface IApp {
        
        void NewSimulation();
        void InputMotor(Motor motor);
        void InputLoad(Load load);
        void InputEnvironmentAndSupply(
            EnvironmentAndSupply environmentAndSupply);
        void InputAdditionalFunctions(
            AdditionalFunctions additionalFunctions);
        void InputApplicationParameteres(
            ApplicationParameters applicationParameters);
        void ChangeSettings(Settings settings);
        void SelectMotorFromRepository();
        void SelectLoadFromRepository();
        void OpenSimulation(string path);
    }
}
