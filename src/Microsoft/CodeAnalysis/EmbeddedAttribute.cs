/*
 * Internal sealed marker attribute class with only a parameterless constructor and no state.
 */
namespace Microsoft.CodeAnalysis {
    internal sealed class EmbeddedAttribute : System.Attribute {
        public EmbeddedAttribute() {}
    }
}
