/*
 * Immutable string options for the additional-functions step;
 * AppInterface.InputAdditionalFunctions forwards the overload-protection value to the engine.
 */
namespace AppContainer.InputObjects
{
    public class AdditionalFunctions
    {
        public readonly string overloadProtection;
        public readonly string numberOfStarts;
        public readonly string onPeriod;

        public AdditionalFunctions(string overloadProtection, string numberOfStarts, string onPeriod)
        {
            this.overloadProtection = overloadProtection;
            this.numberOfStarts = numberOfStarts;
            this.onPeriod = onPeriod;
        }


    }
}
