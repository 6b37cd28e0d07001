// Stand-in for the Metrix type library: marks its declarations by type library identity, as the framework's attribute of the same name would.
using System;

namespace MetrixCom
{
    /// <summary>
    /// The declarations under TypeLibrary/ came from 015, where they were embedded copies of the
    /// Metrix type library's types ([TypeIdentifier] from System.Runtime.InteropServices). Here
    /// they are the library itself, which the other assemblies reference: inside namespace
    /// MetrixCom their [TypeIdentifier] binds to this attribute, which only records the identity,
    /// so the compiler and Mono treat them as ordinary types rather than embedded copies that
    /// must be matched to a primary interop assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate, Inherited = false)]
    public sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute()
        {
        }

        public TypeIdentifierAttribute(string scope, string identifier)
        {
            Scope = scope;
            Identifier = identifier;
        }

        public string Scope { get; }

        public string Identifier { get; }
    }
}
