/*
 * Current-limiting flag plus separate current-limit and voltage-ramp states; the interface links
 * none of them.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    public interface IApplicationParameters
    {
        bool IsCurrentLimiting { get; set; }
        CurrentLimitingState CurrentLimiting { get; set; }
        VoltageRampState VoltageRamp { get; set; }
    }
}
