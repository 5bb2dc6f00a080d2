/*
 * Read-only facts about one soft starter, each wrapped in a typed CpdReadonlyElement. Id and
 * Family are get-only. The other element properties have setters, so a whole element can be
 * reassigned, and Description is a plain string.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter
{
    public interface ISoftStarter
    {
        CpdReadonlyElement<string> Id { get; }
        CpdReadonlyElement<string> ArticleNumber { get; set; }
        CpdReadonlyElement<int> MaxNumStartsPerHour { get; set; }
        CpdReadonlyElement<double> RatedCurrent { get; set; }
        CpdReadonlyElement<string> OverloadClass { get; set; }
        CpdReadonlyElement<int> ThermalLoadPercentage { get; set; }
        CpdReadonlyElement<int> RealStartingTime { get; set; }
        CpdReadonlyElement<bool> IsOverloadClassApplicable { get; set; }
        string Description { get; set; }
        string Family { get; }
    }
}
