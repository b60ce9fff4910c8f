using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
internal unsafe struct dtsErrorInfo
{
    public int count;
    public int maxMessages;
    public int maxLength;
    public int* codes;
    public sbyte** messages;
    public sbyte** args1;
    public sbyte** args2;
}

internal partial class Module1
{
	internal static unsafe dtsErrorInfo* InitErrorInfo(dtsErrorInfo* a, int maxMessages, int maxLength)
	{
		a->count = 0;
		a->maxMessages = maxMessages;
		a->maxLength = maxLength;
		a->codes = (int*)AllocateRaw((ulong)maxMessages * 4UL);
		a->messages = (sbyte**)AllocateRaw((ulong)maxMessages * 8UL);
		a->args1 = (sbyte**)AllocateRaw((ulong)maxMessages * 8UL);
		a->args2 = (sbyte**)AllocateRaw((ulong)maxMessages * 8UL);
		return a;
	}

	internal static unsafe void AddError(dtsErrorInfo* a, int code, sbyte* message, long arg1, long arg2)
	{
		int i = a->count;
		if (i >= a->maxMessages)
		{
			return;
		}
		a->codes[i] = code;
		a->messages[i] = CopyErrorText(message, a->maxLength);
		a->args1[i] = CopyErrorText((sbyte*)arg1, a->maxLength);
		a->args2[i] = CopyErrorText((sbyte*)arg2, a->maxLength);
		a->count = i + 1;
	}

	internal static unsafe void DestroyErrorInfo(dtsErrorInfo* a)
	{
		if (a->codes == null)
		{
			return;
		}
		for (int i = 0; i < a->count; i++)
		{
			delete(a->messages[i], 0UL);
			delete(a->args1[i], 0UL);
			delete(a->args2[i], 0UL);
		}
		delete(a->codes, 0UL);
		delete(a->messages, 0UL);
		delete(a->args1, 0UL);
		delete(a->args2, 0UL);
		a->codes = null;
		a->count = 0;
	}

	private static unsafe sbyte* CopyErrorText(sbyte* s, int maxLength)
	{
		if (s == null)
		{
			return null;
		}
		int length = Math.Min(MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)s).Length, maxLength - 1);
		sbyte* copy = (sbyte*)AllocateRaw((ulong)length + 1UL);
		Buffer.MemoryCopy(s, copy, length, length);
		copy[length] = 0;
		return copy;
	}

	// The report callback of jobs whose only messages are errors: pReportData is their dtsErrorInfo.
	internal static unsafe int ReportToErrorInfo(IntPtr data, dtsMessage* m)
	{
		if (m->command == dtsnJobError)
		{
			AddError((dtsErrorInfo*)data, m->errorCode, m->text, (long)m->arg1, (long)m->arg2);
		}
		return 0;
	}

	internal static unsafe string StringFromUtf8(sbyte* s)
	{
		return Marshal.PtrToStringUTF8((IntPtr)s);
	}
}
