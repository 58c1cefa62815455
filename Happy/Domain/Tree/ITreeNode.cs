namespace Happy.Domain.Tree
{
    /// <summary>
    /// 树节点
    /// </summary>
    /// <typeparam name="TId">ITreeNode.Id的类型</typeparam>
    public interface ITreeNode<out TId>
    {
        /// <summary>
        /// 节点的ID
        /// </summary>
        TId Id { get; }
        /// <summary>
        /// 父节点的ID
        /// </summary>
        TId ParentId { get; }
        /// <summary>
        /// 树的层级
        /// </summary>
        string NodePath { get; }

    }
}
