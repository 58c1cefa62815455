namespace Happy.Event
{
    /// <summary>
    /// 事件。
    /// </summary>
    public interface IEvent
    {
    }
}
