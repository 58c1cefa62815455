/*
 * English pluralization helpers over one shared PluralizationService; for example, "category"
 * becomes "categories" and back.
 */
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;

namespace Happy.Infrastructure.ExtentionMethods
{
    /// <summary>
    /// 字符串的扩展方法
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 单词单数化服务
        /// </summary>
        private static readonly PluralizationService _PluralizationService =
            PluralizationService.CreateService(CultureInfo.CreateSpecificCulture("EN"));

        #region 单词复数化、单数化、是否为复数、是否为单数

        /// <summary>
        /// Every helper here first rejects a null word and then delegates to the one
        /// English-culture service, which is created once for the type.
        /// </summary>
        public static string ToPluralize(this string word)
        {
            Check.MustNotNull(word, "word");

            return _PluralizationService.Pluralize(word);
        }

        public static string ToSingularize(this string word)
        {
            Check.MustNotNull(word, "word");

            return _PluralizationService.Singularize(word);
        }

        public static bool IsPlural(this string word)
        {
            Check.MustNotNull(word, "word");

            return _PluralizationService.IsPlural(word);
        }

        public static bool IsSingular(this string word)
        {
            Check.MustNotNull(word, "word");

            return _PluralizationService.IsSingular(word);
        }

        #endregion
    }

}
