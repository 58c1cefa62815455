namespace Happy.CodeRule
{
    /// <summary>
    /// 编码规则拦截器
    /// </summary>
    public interface ICodeRuleInterceptor
    {
        /// <summary>
        /// 是否匹配
        /// </summary>
        /// <remarks>
        /// demo:
        /// 如Formatter规则为{Config}{DateTime&yyyyMMddHHmmss}{Seed}，则DateTime就是表达式字符串
        /// </remarks>
        /// <param name="codeRule">编码规则字符串</param>
        bool IsMatch(string codeRule);

        /// <summary>
        /// 拦截
        /// </summary>
        /// <param name="codeRule">编码规则字符串</param>
        /// <returns>编码</returns>
        ICodeGenerator Intercept(string codeRule);
    }
}
