/*
 * Members carry no explicit values, so they count 0 to 13 in declaration order. Casting
 * RelativeStartingCurrent_150 gives 0 and RelativeStartingCurrent_300 gives 3, not the number in
 * the name, and reordering the members changes every value.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Enums
{
    public enum RelativeStartingCurrentLimit
    {
        RelativeStartingCurrent_150,
        RelativeStartingCurrent_200,
        RelativeStartingCurrent_250,
        RelativeStartingCurrent_300,
        RelativeStartingCurrent_350,
        RelativeStartingCurrent_400,
        RelativeStartingCurrent_450,
        RelativeStartingCurrent_500,
        RelativeStartingCurrent_550,
        RelativeStartingCurrent_600,
        RelativeStartingCurrent_650,
        RelativeStartingCurrent_700,
        RelativeStartingCurrent_750,
        RelativeStartingCurrent_800,
    }
}
