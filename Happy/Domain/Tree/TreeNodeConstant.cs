/*
 * Compile-time constant, so other assemblies copy its value in when they are compiled.
 */
namespace Happy.Domain.Tree
{
    public static class TreeNodeConstant
    {
        /// <summary>
        /// NodePath中各级节点之间的分隔符。
        /// </summary>
        public const string NodePathSeparator = ".";
    }
}
