// Stand-in for System.Data.Entity.Design's PluralizationService, which Mono lacks.
// Only the members Happy calls; the work is handed on to Pluralize.NET.
using System.Globalization;
using Pluralize.NET;

namespace System.Data.Entity.Design.PluralizationServices
{
    public sealed class PluralizationService
    {
        private readonly Pluralizer _pluralizer = new Pluralizer();

        private PluralizationService()
        {
        }

        public static PluralizationService CreateService(CultureInfo culture)
        {
            if (culture.TwoLetterISOLanguageName != "en")
                throw new NotImplementedException(culture.Name);
            return new PluralizationService();
        }

        public string Pluralize(string word) { return _pluralizer.Pluralize(word); }

        public string Singularize(string word) { return _pluralizer.Singularize(word); }

        public bool IsPlural(string word) { return _pluralizer.IsPlural(word); }

        public bool IsSingular(string word) { return _pluralizer.IsSingular(word); }
    }
}
