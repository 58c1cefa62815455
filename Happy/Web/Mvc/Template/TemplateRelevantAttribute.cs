/*
 * For view results without an explicit view name, builds the view path from
 * TemplateService.TemplatePathFormat using the route's controller, the current template and the
 * action.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;

namespace Happy.Web.Mvc.Template{
	/// <summary>
	/// 与当前模板相关的特性
	/// </summary>
	public sealed class TemplateRelevantAttribute : ActionFilterAttribute{

		/// <summary>
		/// 执行结果时执行
		/// </summary>
		public override void OnResultExecuting(ResultExecutingContext filterContext){
			var result = filterContext.Result as ViewResult;
			if (result != null){
				var template = GetCurrentTemplate(filterContext.RequestContext);
				// An empty template from the service falls back to the default template name.
				template = string.IsNullOrEmpty(template) ? TemplateService.DefaultTemplateName : template;
				var controller = filterContext.RequestContext.RouteData.Values["Controller"].ToString();
				var action = filterContext.RequestContext.RouteData.Values["Action"].ToString();
				// A view name already set is left alone and falls through to the base call.
				// Filling in a name returns early and skips that call.
				if (string.IsNullOrWhiteSpace(result.ViewName)){
					result.ViewName = string.Format(TemplateService.TemplatePathFormat, controller, template, action);
					return;
				}
			}
			base.OnResultExecuting(filterContext);
		}
		
		/// <summary>
		/// 从请求上下文获取当前模板
		/// </summary>
		/// <param name="context">请求上下文</param>
		/// <returns>当前模板</returns>
		private string GetCurrentTemplate(RequestContext context){
			return TemplateService.Current.GetTemplate(context);
		}

	}
}
