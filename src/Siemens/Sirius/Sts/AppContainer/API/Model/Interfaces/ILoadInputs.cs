/*
 * Holds load-type and load-class inputs together, with a flag marking class-based simulation.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    public interface ILoadInputs
    {
        bool IsSimulationBasedOnLoadClass { get; set; }
        LoadTypeInputs LoadTypeInputs { get; set; }
        LoadClassInputs LoadClassInputs { get; set; }
    }
}
