namespace Happy.Commands
{
    /// <summary>
    /// 命令。
    /// </summary>
    public interface ICommand
    {
    }
}
