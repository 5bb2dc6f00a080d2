/*
 * Mutable load inputs where IsSimulationBasedOnLoadClass tells which of the two input groups
 * applies.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class LoadState : ILoadInputs
    {
        public bool IsSimulationBasedOnLoadClass { get; set; }
        public LoadTypeInputs LoadTypeInputs { get; set; }
        public LoadClassInputs LoadClassInputs { get; set; }
    }
}
