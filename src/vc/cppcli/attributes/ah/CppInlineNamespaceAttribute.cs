/*
 * Repeatable assembly-level attribute that takes a namespace name as its constructor argument.
 */
namespace vc.cppcli.attributes.ah
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        /// <summary>
        /// The constructor body is empty, so the passed string is discarded.
        /// </summary>
        public CppInlineNamespaceAttribute(string _namespace)
        {
        }
    }
}
