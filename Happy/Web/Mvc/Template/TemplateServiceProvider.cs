namespace Happy.Web.Mvc.Template{
	/// <summary>
	/// 模板服务提供程序
	/// </summary>
	/// <returns>模板提供器</returns>
	public delegate ITemplateService TemplateServiceProvider();
}
