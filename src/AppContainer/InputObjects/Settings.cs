/*
 * Unit-system and language strings for application settings.
 */
namespace AppContainer.InputObjects
{
    public class Settings
    {
        public readonly string systemOfUnits;
        public readonly string language;
    }
}
