/*
 * Immutable string-valued starting parameters. AppInterface.InputApplicationParameteres sends the
 * current-limiting flag, and also the relative starting current limit unless that flag is exactly
 * "false". ConsoleInterface lowercases the flag before building this object.
 */
namespace AppContainer.InputObjects
{
    public class ApplicationParameters
    {
        public readonly string startWithCurrentLimiting;
        public readonly string startingVoltage;
        public readonly string rampUpTime;
        public readonly string relativeStartingCurrentLimit;

        public ApplicationParameters(string startWithCurrentLimiting, string startingVoltage, string rampUpTime, string relativeStartingCurrentLimit)
        {
            this.startWithCurrentLimiting = startWithCurrentLimiting;
            this.startingVoltage = startingVoltage;
            this.rampUpTime = rampUpTime;
            this.relativeStartingCurrentLimit = relativeStartingCurrentLimit;
        }
    }
}
