/*
 * RelativeStartingCurrentLimit here is the enum, whose value is an index from 0 to 13, not the
 * limit itself.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;

    public interface ILoadClassInputs
    {
        string LoadClass { get; set; }
        double EstimatedStartingTime { get; set; }
        RelativeStartingCurrentLimit RelativeStartingCurrentLimit { get; set; }
    }
}
