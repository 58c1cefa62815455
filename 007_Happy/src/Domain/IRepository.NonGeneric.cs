namespace Happy.Domain
{
    /// <summary>
    /// 仓储。
    /// </summary>
    public interface IRepository
    {
    }
}
