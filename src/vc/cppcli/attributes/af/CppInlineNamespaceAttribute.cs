/*
 * Marks an assembly with a namespace name; it can be applied several times.
 */
namespace vc.cppcli.attributes.af
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        /// <summary>
        /// The argument is accepted but never stored or read.
        /// </summary>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}
