/*
 * Plain data for one soft starter result, filled by ConsoleInterface.DoMockSimulation from the
 * engine's starter elements. RealStartingTime is text that method formats with the invariant
 * culture, so it does not depend on the machine's culture.
 */
using Sts.Engine.VirtualUI;

namespace AppContainer.OutputObjects
{
    public class SoftStarter
    {
        public SoftStarter(string articleNumber, int maxNumberOfStartsPerHour, string overloadClass, double ratedCurrent, int thermalLoadPercentage, string realStartingTime)
        {
            ArticleNumber = articleNumber;
            MaxNumberOfStartsPerHour = maxNumberOfStartsPerHour;
            OverloadClass = overloadClass;
            RatedCurrent = ratedCurrent;
            ThermalLoadPercentage = thermalLoadPercentage;
            RealStartingTime = realStartingTime;
        }

        public string ArticleNumber { get; set; }
        public int MaxNumberOfStartsPerHour { get; set; }
        public string OverloadClass { get; set; }
        public double RatedCurrent { get; set; }
        public int ThermalLoadPercentage { get; set; }
        public string RealStartingTime { get; set; }
    }
}
