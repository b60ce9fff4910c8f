/*
 * Helpers for moving strings and bytes across the native boundary. UTF-8 copies go on the COM task
 * heap and are recorded in a list the caller owns, so FreeAll can release them together after the
 * native call. Strings owned by the engine are copied out and then deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace evveVan.Engine
{
	internal class Converters
	{
		public unsafe static string MakeNetString(sbyte* s)
		{
			if (s == null)
			{
				return null;
			}
			return Module1.StringFromUtf8(s);
		}

		public unsafe static sbyte* MakeUtf8(string s, List<IntPtr> toFree)
		{
			IntPtr p = Marshal.StringToCoTaskMemUTF8(s);
			toFree.Add(p);
			return (sbyte*)p;
		}

		/// <summary>
		/// Builds a double-terminated list. For example, {"a","b"} becomes "a\0b\0", and MakeUtf8
		/// adds the final terminator. A null collection yields a null pointer.
		/// </summary>
		public unsafe static sbyte* MakeUtf8List(StringCollection items, List<IntPtr> toFree)
		{
			if (items == null)
			{
				return null;
			}
			string list = "";
			foreach (string item in items)
			{
				list = list + item + "\0";
			}
			return Converters.MakeUtf8(list, toFree);
		}

		public static byte[] ReadAll(Stream stream)
		{
			MemoryStream memoryStream = new MemoryStream();
			stream.CopyTo(memoryStream);
			return memoryStream.ToArray();
		}

		public static void FreeAll(List<IntPtr> toFree)
		{
			foreach (IntPtr p in toFree)
			{
				Marshal.FreeCoTaskMem(p);
			}
			toFree.Clear();
		}

		/// <summary>
		/// Copies length plus one bytes so the terminator fits, but decodes only length bytes, then
		/// deletes the handle. A zero handle gives null.
		/// </summary>
		public unsafe static string TakeEngineString(long h)
		{
			if (h == 0L)
			{
				return null;
			}
			int length = Module1.dtssStringGetLength(h);
			byte[] text = new byte[length + 1];
			fixed (byte* p = text)
			{
				Module1.dtssStringGetText(h, (sbyte*)p, length + 1);
			}
			Module1.dtssStringDelete(h);
			return System.Text.Encoding.UTF8.GetString(text, 0, length);
		}
	}
}
