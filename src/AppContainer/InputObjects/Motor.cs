/*
 * Immutable motor inputs. The single rating argument is stored as rated current when the flag is
 * exactly "true", and as rated power otherwise; the other field stays null. Example: ("true",
 * "12", ...) gives ratedCurrent "12" and ratedPower null.
 */
namespace AppContainer.InputObjects
{
    public class Motor
    {
        public readonly string isAutoSelectionWrtRatedCurrent;
        public readonly string ratedPower;
        public readonly string ratedCurrent;
        public readonly string numberOfPoles;
        public readonly string usedServiceFactor;

        public Motor(string isAutoSelectionWrtRatedCurrent, string rating, string numberOfPoles, string usedServiceFactor)
        {
            this.isAutoSelectionWrtRatedCurrent = isAutoSelectionWrtRatedCurrent;
            if (isAutoSelectionWrtRatedCurrent == "true")
            {
                this.ratedCurrent = rating;
            }
            else
            {
                this.ratedPower = rating;
            }
            this.numberOfPoles = numberOfPoles;
            this.usedServiceFactor = usedServiceFactor;

        }
    }
}
