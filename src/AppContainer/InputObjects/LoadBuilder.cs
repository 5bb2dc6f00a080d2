/*
 * Builds a Load for each supported way of describing a load. Each builder sets the mode flag and
 * the moment-of-inertia method string to match, and fills unused fields with empty strings.
 * BuildDefaultLoad picks between the load-class and plain load-type builders from a bool. The
 * _ManualMOI and _MOIbasedOnStartingTime variants are separate load-type entry points that take a
 * given inertia or a starting time.
 */
namespace AppContainer.InputObjects
{
    public class LoadBuilder : ILoadBuilder
    {
        public Load BuildDefaultLoad(bool simulationBasedOnLoadClass, string loadClass, string estimatedStartingTime, string loadType, string percentageTorqueAtRatedSpeed)
        {

            // Example: true yields flag "true" with only loadClass and estimatedStartingTime set.
            // False yields flag "false" with only loadType and the torque percentage set; the
            // other two arguments are ignored.
            if (simulationBasedOnLoadClass)
            {
                return BuildLoadBasedOnLoadClass(loadClass, estimatedStartingTime);
            }
            else
            {
                return BuildLoadBasedOnLoadType(loadType, percentageTorqueAtRatedSpeed);
            }
        }

        public Load BuildLoadBasedOnLoadClass(string loadClass, string estimatedStartingTime)
        {
            // startingMethod is null here rather than the empty string the other builders use.
            return new Load(
                 "true",
                 string.Empty,
                 string.Empty,
                 string.Empty,
                 string.Empty,
                 string.Empty,
                 null,
                 loadClass,
                 estimatedStartingTime);
        }
        public Load BuildLoadBasedOnLoadType(
            string loadType,
            string percentageTorqueAtRatedSpeed)
        {
            // Inertia is left empty and the calculation method names the known-type-of-load
            // estimator.
            return new Load(
                 "false",
                 loadType,
                 percentageTorqueAtRatedSpeed,
                 string.Empty,
                 string.Empty,
                 "MomentOfInertiaEstimatorWithKnownTypeOfLoad",
                 string.Empty,
                 string.Empty,
                 string.Empty);
        }
        public Load BuildLoadBasedOnLoadType_ManualMOI(
            string loadType,
            string percentageTorqueAtRatedSpeed,
            string momentOfInertia)
        {
            // The inertia is given directly, so the calculation method is the string "None".
            return new Load(
                 "false",
                 loadType,
                 percentageTorqueAtRatedSpeed,
                 momentOfInertia,
                 string.Empty,
                 "None",
                 string.Empty,
                 string.Empty,
                 string.Empty);
        }

        public Load BuildLoadBasedOnLoadType_MOIbasedOnStartingTime(
            string loadType,
            string percentageTorqueAtRatedSpeed,
            string startingMethod,
            string startingTime)

        {
            // Inertia is left empty, and the known-starting-time estimator is named together with
            // the given starting method and time.
            return new Load(
                 "false",
                 loadType,
                 percentageTorqueAtRatedSpeed,
                 string.Empty,
                 startingTime,
                 "MomentOfInertiaEstimatorWithKnownStartingTime",
                 startingMethod,
                 string.Empty,
                 string.Empty);
        }

    }
}
