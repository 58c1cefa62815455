namespace Happy.Command{
    /// <summary>
    /// 命令
    /// </summary>
    /// <remarks>
    /// 命令职责极为单一:
    /// 1：携带一个服务请求必须的全部信息和附加要求
    /// 2：将请求携带的信息告知服务
    /// </remarks>
    public interface ICommand{
    }
}
