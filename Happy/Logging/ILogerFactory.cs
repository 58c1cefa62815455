namespace Happy.Logging
{
    /// <summary>
    /// 记录器的工厂。
    /// </summary>
    public interface ILogerFactory
    {
        ILoger Create(string name);
    }
}
