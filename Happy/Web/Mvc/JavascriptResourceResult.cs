/*
 * Builds a JavaScript snippet for the given dotted object name. It first declares each parent
 * namespace, then assigns the full name an object literal made from the resource type's property
 * values, JavaScript-string-encoded. The constructor puts both parts into Script, which the
 * JavaScriptResult base returns.
 */
using System;
using System.Text;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Happy.Infrastructure.ExtentionMethods;

namespace Happy.Web.Mvc{
	/// <summary>
	/// Javascript资源返回结果
	/// </summary>
	public sealed class JavascriptResourceResult : JavaScriptResult{
		/// <summary>
		/// 初始化JavascriptResourceResult.
		/// </summary>
		/// <remarks>
		/// 资源类的属性必须全部是string类型且必须为公开静态只读属性。
		/// </remarks>
		/// <param name="javascriptObjectName">javascript对象名称</param>
		/// <param name="resourceType">资源文件的类类型</param>
		public JavascriptResourceResult(string javascriptObjectName, Type resourceType){
			Check.MustNotNullAndNotWhiteSpace(javascriptObjectName, "javascriptObjectName");
			Check.MustNotNull(resourceType, "resourceType");
			var namespaceDefinition = GetNamespaceDefinitionString(javascriptObjectName);
			var keyValueString = GetKeyValueString(resourceType);
			// Doubled braces are literal braces in the format, so the result ends like
			// "App.Res.Strings = {Title: 'Hi'}".
			Script = string.Format("{0};{1} = {{{2}}}", namespaceDefinition, javascriptObjectName, keyValueString);
		}

		/// <summary>
		/// 获取对象定义字符串
		/// </summary>
		/// <remarks>
		/// 如'A = A || {};'
		/// </remarks>
		private static string GetNamespaceDefinitionString(string javascriptObjectName){
			// For "App.Res.Strings", subNames are "App" and "App.Res", giving "var App = App ||
			// {};App.Res = App.Res || {}". The name needs at least one dot, since First on an
			// empty subNames throws InvalidOperationException.
			var names = javascriptObjectName.Split('.');
			var subNames =
				names.Take(names.Length - 1).Select((x, index) => string.Join(".", names.Take(index + 1).ToArray()));
			var sb = new StringBuilder();
			sb.AppendFormat("var {0} = {0} || {{}}", subNames.First());
			foreach (var item in subNames.Skip(1)){
				sb.AppendFormat(";{0} = {0} || {{}}", item);
			}
			return sb.ToString();
		}

		/// <summary>
		/// 获取key value字符串
		/// </summary>
		/// <remarks>
		/// 如'key:'value',key2:'value2''
		/// </remarks>
		private static string GetKeyValueString(Type resourceType){
			// GetValue(null) reads static properties only. Convert.ToString turns a null value
			// into an empty string before encoding.
			var items =
				resourceType.GetProperties()
				            .Select(x => string.Format("{0}: '{1}'", x.Name, HttpUtility.JavaScriptStringEncode(Convert.ToString(x.GetValue(null)))))
				            .ToArray();
			return string.Join(",", items);
		}
	}
}
