/*
 * Relative and absolute starting current limits as doubles, unlike the enum used in
 * ILoadClassInputs.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    public interface ICurrentLimiting
    {
        double RelativeStartingCurrentLimit { get; set; }
        double AbsoluteStartingCurrentLimit { get; set; }
    }
}
