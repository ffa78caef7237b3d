// Stands in for I2 Localization (I2.Loc): there are no translation tables here, so a term is its own text.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string GetTranslation(string term) => term;
    }
}
