namespace Happy.CodeRule
{
    /// <summary>
    /// 编码生成器
    /// </summary>
    public interface ICodeGenerator
    {
        /// <summary>
        /// 生成编码
        /// </summary>
        /// <param name="context">编码生成上下文</param>
        /// <returns>生成的编码</returns>
        string Generate(GenerateContext context);
    }
}
