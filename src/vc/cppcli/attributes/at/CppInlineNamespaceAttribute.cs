/*
 * Repeatable assembly-level attribute; its constructor takes a namespace string and stores
 * nothing.
 */
using System;

namespace vc.cppcli.attributes.at
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  internal class CppInlineNamespaceAttribute : Attribute
  {
    public CppInlineNamespaceAttribute(string ns)
    {
    }
  }
}
