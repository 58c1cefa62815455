/*
 * Converts English words between plural and singular forms; the query template singularizes table
 * and view names with it to name generated classes and query service interfaces.
 */
namespace Happy.Tools.Developing.Generator
{
    using System.Data.Entity.Design.PluralizationServices;
    using System.Globalization;

    internal static class Utils
    {
        /// <summary>
        /// Built once for the "EN" culture and shared by both methods.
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
    }
}
