/*
 * Factory contract for Load objects; every input arrives as a string, including percentages, times
 * and inertia.
 */
using AppContainer.InputObjects;

namespace AppContainer.InputObjects
{
    interface ILoadBuilder {
        /// <summary>
        /// Takes both the load-class inputs and the load-type inputs, with the flag before them,
        /// while each narrower builder below takes only one of those sets.
        /// </summary>
        Load BuildDefaultLoad(
            bool simulationBasedOnLoadClass, 
            string loadClass, 
            string estimatedStartingTime,
            string loadType,
            string percentageTorqueAtRatedSpeed);

        Load BuildLoadBasedOnLoadType(
            string loadType,
            string percentageTorqueAtRatedSpeed);

        Load BuildLoadBasedOnLoadType_ManualMOI(
            string loadType,
            string percentageTorqueAtRatedSpeed,
            string momentOfInertia);

        Load BuildLoadBasedOnLoadType_MOIbasedOnStartingTime(
            string loadType,
            string percentageTorqueAtRatedSpeed,
            string startingMethod,
            string startingTime);

        Load BuildLoadBasedOnLoadClass(
            string loadClass,
            string estimatedStartingTime);
    }
}
