namespace Happy.CodeRule
{
    /// <summary>
    /// 种子储存器，用来获取缓存中与一个key相关联的种子
    /// </summary>
    public interface ISeedStore
    {
        /// <summary>
        /// 获取下一个seed
        /// </summary>
        /// <param name="seedKey">seed key</param>
        /// <returns>种子</returns>
        int NextSeed(string seedKey);
    }
}
