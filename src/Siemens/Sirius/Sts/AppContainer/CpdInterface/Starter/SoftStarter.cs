/*
 * Holds one soft starter entry as built by SoftStarterSelection. The detail values wrap engine
 * elements in read-only CPD elements, while Family and Description are plain strings computed once
 * when the entry is created. Id and Family can only be set inside the assembly.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter
{
    public class SoftStarter : ISoftStarter
    {
        public CpdReadonlyElement<string> ArticleNumber { get; set; }
        public CpdReadonlyElement<int> MaxNumStartsPerHour { get; set; }
        public CpdReadonlyElement<double> RatedCurrent { get; set; }
        public CpdReadonlyElement<string> OverloadClass { get; set; }
        public CpdReadonlyElement<int> ThermalLoadPercentage { get; set; }
        public CpdReadonlyElement<int> RealStartingTime { get; set; }
        public CpdReadonlyElement<bool> IsOverloadClassApplicable { get; set; }
        public CpdReadonlyElement<string> Id { get; internal set; }
        public string Family { get; internal set; }
        public string Description { get; set; }
    }
}
