/*
 * Assembly-level attribute that may be applied repeatedly; its constructor takes a namespace
 * string and discards it.
 */
using System;

namespace vc.cppcli.attributes.ab
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  internal class CppInlineNamespaceAttribute : Attribute
  {
    public CppInlineNamespaceAttribute(string ns)
    {
    }
  }
}
