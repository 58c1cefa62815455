/*
 * Normalizes a deserialized QueryObject so WhereClauseParams is never null and each JArray
 * parameter becomes a List of its raw values.
 */
using System.Linq;
using System.Collections.Generic;
using Happy.Infrastructure.Newtonsoft;
using Newtonsoft.Json.Linq;

namespace Happy.Web.Mvc.ExtJs.Internal{
	/// <summary>
	/// QueryObjectDeserializePostProcesser 提供对查询条件反序列化后的后置处理
	/// </summary>
	internal sealed class QueryObjectDeserializePostProcesser : DeserializePostProcesser<QueryObject>{
        #region Overrides of DeserializePostProcesser<QueryObject>
		/// <summary>
		/// 序列化后调用
		/// </summary>
		/// <param name="result">原始对象</param>
		/// <returns>处理后的对象</returns>
		protected override QueryObject OnDeserialized(QueryObject result)	{
			if (result == null) {
				return result;
			}
			// A missing parameter list becomes an empty array, so JSON without WhereClauseParams
			// yields new object[0].
			if (result.WhereClauseParams == null) {
				result.WhereClauseParams = new object[]{};
				return result;
			}
			// Only JArray entries are converted; scalars and other values pass through unchanged.
			result.WhereClauseParams = result.WhereClauseParams.Select(param => {
				if(param is JArray){
					return JArrayToList(param as JArray);
				}
				return param;
			}).ToArray();
			return result;
		}

		/// <summary>
		/// JArray转List
		/// </summary>
		private static List<object> JArrayToList(JArray arr){
			// Each element is cast to JValue and unwrapped, so [1,"a"] gives a list holding the
			// long 1 and the string "a".
			return arr.Select(item => (item as JValue).Value).ToList();
		}
        #endregion
    }
}
