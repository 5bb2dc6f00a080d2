/*
 * Read-only pair of filtered soft starters and errors, both kept as the enumerables passed in.
 */
using System.Collections.Generic;
using Sts.Engine;

namespace AppContainer.OutputObjects
{
    internal class SimuationOutput
    {
        public IEnumerable<SoftStarter> FilteredList { get; }
        public IEnumerable<Error> Errors { get; }

        public SimuationOutput(IEnumerable<SoftStarter> filteredList, IEnumerable<Error> errors)
        {
            FilteredList = filteredList;
            Errors = errors;
        }
    }
}
