/*
 * Holds namespace-level documentation through an empty internal NamespaceDoc class.
 */
namespace Happy.ExtensionMethods.Reflection
{
    internal class NamespaceDoc
    {
    }
}
