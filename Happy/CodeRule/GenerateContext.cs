namespace Happy.CodeRule
{
    /// <summary>
    /// 编码生成上下文。
    /// </summary>
    public sealed class GenerateContext
    {
    }
}
