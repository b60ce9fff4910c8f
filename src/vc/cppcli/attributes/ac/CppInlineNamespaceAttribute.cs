/*
 * Repeatable assembly-level attribute whose constructor accepts a namespace string and keeps
 * nothing.
 */
using System;

namespace vc.cppcli.attributes.ac
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  internal class CppInlineNamespaceAttribute : Attribute
  {
    public CppInlineNamespaceAttribute(string ns)
    {
    }
  }
}
