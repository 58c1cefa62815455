using System.Web.Routing;

namespace Happy.Web.Mvc.Template{
	/// <summary>
	/// 基于内存的模板服务提供程序
	/// </summary>
	/// <remarks>
	/// 模板是当前应用程序域共享的
	/// </remarks>
	public sealed class MemoryTemplateService : ITemplateService{
		/// <summary>
		/// One field serves every request; the request context is ignored. A SetTemplate call
		/// affects all later requests that share this instance.
		/// </summary>
		private string _template=TemplateService.DefaultTemplateName;
		
		#region Implementation of ITemplateService
		/// <summary>
		/// 获取当前模板
		/// </summary>
		/// <param name="context">请求上下文</param>
		/// <returns>当前模板的名称</returns>
		public string GetTemplate(RequestContext context){
			return _template;
		}

		/// <summary>
		/// 设置当前模板
		/// </summary>
		/// <param name="context">请求上下文</param>
		/// <param name="template">模板名称</param>
		public void SetTemplate(RequestContext context, string template){
			// Any value is stored. An empty or null template falls back to the default name when
			// the view is resolved.
			_template = template;
		}
		#endregion
	}
}
