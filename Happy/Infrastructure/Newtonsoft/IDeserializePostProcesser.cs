namespace Happy.Infrastructure.Newtonsoft
{
    /// <summary>
    /// 反序列化后置处理器
    /// </summary>
    public interface IDeserializePostProcesser
    {
        /// <summary>
        /// 序列化后
        /// </summary>
        /// <param name="result">原始对象</param>
        /// <returns>处理后的对象</returns>
        object OnDeserialized(object result);
    }
}
