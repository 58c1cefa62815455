/*
 * Wraps an English pluralization service behind four static helpers. The table and view
 * projections use them to offer naming variants of table and view names.
 */
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;

namespace Happy.Edge.DatabaseSchemaReader
{
    public static class Utils
    {
        /// <summary>
        /// Created once when the type is first used and shared by every call, so all helpers use
        /// the same English rules.
        /// </summary>
        static readonly PluralizationService PluralizationService = PluralizationService.CreateService(CultureInfo.CreateSpecificCulture("EN"));

        public static string Pluralize(string word)
        {
            return PluralizationService.Pluralize(word);
        }

        public static string Singularize(string word)
        {
            return PluralizationService.Singularize(word);
        }

        public static bool IsPlural(string word)
        {
            return PluralizationService.IsPlural(word);
        }

        public static bool IsSingular(string word)
        {
            return PluralizationService.IsSingular(word);
        }
    }
}
