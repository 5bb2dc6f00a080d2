/*
 * Immutable, string-valued description of a load, built by LoadBuilder in one of two modes chosen
 * by isSimulationBasedOnLoadClass ("true" or "false"). In load-class mode, loadClass and
 * estimatedStartingTime carry the data. In load-type mode, the curve type, torque percentage and
 * moment-of-inertia fields do. AppInterface.InputLoad reads the flag to pick which fields to send.
 */
namespace AppContainer.InputObjects
{
    public class Load : ILoad
    {
        public readonly string isSimulationBasedOnLoadClass;
        public readonly string loadCurveType;
        public readonly string percentageTorqueAtRatedSpeed;
        public readonly string momentOfInertia;
        public readonly string startingTimeForMoICalculation;
        public readonly string momentOfInertiaCalculationMethod;
        public readonly string startingMethod;
        public readonly string loadClass;
        public readonly string estimatedStartingTime;

        /// <summary>
        /// Takes all nine values positionally in field order. LoadBuilder passes string.Empty for
        /// fields the chosen mode leaves out, and null for startingMethod in class mode.
        /// </summary>
        public Load(string isSimulationBasedOnLoadClass,
                    string loadCurveType,
                    string percentageTorqueAtRatedSpeed,
                    string momentOfInertia,
                    string startingTimeForMoICalculation,
                    string momentOfInertiaCalculationMethod,
                    string startingMethod,
                    string loadClass,
                    string estimatedStartingTime)
        {
            this.isSimulationBasedOnLoadClass = isSimulationBasedOnLoadClass;
            this.loadCurveType = loadCurveType;
            this.percentageTorqueAtRatedSpeed = percentageTorqueAtRatedSpeed;
            this.momentOfInertia = momentOfInertia;
            this.startingTimeForMoICalculation = startingTimeForMoICalculation;
            this.momentOfInertiaCalculationMethod = momentOfInertiaCalculationMethod;
            this.startingMethod = startingMethod;
            this.loadClass = loadClass;
            this.estimatedStartingTime = estimatedStartingTime;
        }
    }
}
