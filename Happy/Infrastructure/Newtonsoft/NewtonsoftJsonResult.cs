/*
 * Writes Data to the HTTP response as JSON via JsonConvert, after setting the content type and,
 * when given, the content encoding.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Happy.Infrastructure.Newtonsoft{
	/// <summary>
	/// 基于NewtonsoftJson的Action返回结果
	/// </summary>
	public sealed class NewtonsoftJsonResult : ActionResult{
		/// <summary>
		/// 获取或设置内容的编码
		/// </summary>
		public Encoding ContentEncoding { get; set; }
		/// <summary>
		/// 获取或设置内容的类型
		/// </summary>
		public string ContentType { get; set; }
		/// <summary>
		/// 获取或设置要序列化的对象
		/// </summary>
		public object Data { get; set; }
		/// <summary>
		/// 执行结果
		/// </summary>
		/// <param name="context">控制器上下文</param>
		public override void ExecuteResult(ControllerContext context){
			if (context == null){
				throw new ArgumentNullException("context");
			}
			var response = context.HttpContext.Response;
			// A null or empty ContentType falls back to application/json.
			if (!String.IsNullOrEmpty(ContentType)){
				response.ContentType = ContentType;
			}
			else{
				response.ContentType = "application/json";
			}
			// A null ContentEncoding leaves the response's existing encoding untouched.
			if (ContentEncoding != null){
				response.ContentEncoding = ContentEncoding;
			}
			// Null Data sends an empty body, but the headers above are still set.
			if (Data != null){
				response.Write(JsonConvert.SerializeObject(Data));
			}
		}
	}
}
