using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;

namespace Happy.Edge.DatabaseSchemaReader
{
    public static class Utils
    {
        /// <summary>
        /// One shared English service for all names; culture is fixed, so non-English names get
        /// English rules.
        /// </summary>
        static readonly PluralizationService PluralizationService = PluralizationService.CreateService(CultureInfo.CreateSpecificCulture("EN"));

        public static string Pluralize(string world)
        {
            return PluralizationService.Pluralize(world);
        }

        public static string Singularize(string world)
        {
            return PluralizationService.Singularize(world);
        }

        public static bool IsPlural(string world)
        {
            return PluralizationService.IsPlural(world);
        }

        public static bool IsSingular(string world)
        {
            return PluralizationService.IsSingular(world);
        }
    }
}
