using System.Web.Routing;

namespace Happy.Web.Mvc.Template{
	/// <summary>
	/// 模板服务提供程序
	/// </summary>
	public interface ITemplateService{
		/// <summary>
		/// 获取当前模板
		/// </summary>
		/// <param name="context">请求上下文</param>
		/// <returns>当前模板的名称</returns>
		string GetTemplate(RequestContext context);

		/// <summary>
		/// 设置当前模板
		/// </summary>
		/// <param name="context">请求上下文</param>
		/// <param name="template">模板名称</param>
		void SetTemplate(RequestContext context, string template);
	}
}
