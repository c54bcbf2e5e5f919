/*
 * Module-level attribute that stores one integer version given to its constructor, allowed once
 * per module and not inherited.
 */
namespace System.Runtime.CompilerServices {
    [AttributeUsage(AttributeTargets.Module, Inherited=false, AllowMultiple=false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int version) {
            Version = version;
        }
    }
}
