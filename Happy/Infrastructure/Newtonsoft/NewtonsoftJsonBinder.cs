/*
 * Binds an action parameter from the request value named after the model. That value is
 * deserialized as JSON with GuidConverter, then passed to the model type's registered
 * post-processor.
 */
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Happy.Infrastructure.Newtonsoft{
	/// <summary>
	/// 基于NewtonsoftJson的MVC模型绑定
	/// </summary>
	public sealed class NewtonsoftJsonBinder : IModelBinder{
		public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext){
			var request = controllerContext.HttpContext.Request;

			var jsonString = request[bindingContext.ModelName];

			// An absent value binds null, and no post-processor runs.
			if (jsonString == null){
				return null;
			}
			
			var model=JsonConvert.DeserializeObject(jsonString, bindingContext.ModelType, new GuidConverter());
			return DeserializePostProcesserRegistry.GetProcesser(bindingContext.ModelType).OnDeserialized(model);
		}
	}
}
