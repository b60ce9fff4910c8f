using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// The size must match the native layout. FileConverter allocates and deletes exactly 4792 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4792), NativeCppClass]
internal struct DFileConvertJob
{
    public dtsFileConvertJob2 job;
    public dtsErrorInfo errorInfo;
}

internal partial class Module1
{
	internal static unsafe CInternalApiConvertJob* InitFileConvertJob(CInternalApiConvertJob* a)
	{
		DFileConvertJob* job = (DFileConvertJob*)a;
		*job = default(DFileConvertJob);
		InitErrorInfo(&job->errorInfo, 100, 8192);
		job->job.callback.pReportCallBack = &ReportToErrorInfo;
		// The callback writes into this job's own errorInfo, so the block must stay at this
		// address while the job runs.
		job->job.callback.pReportData = (System.IntPtr)(&job->errorInfo);
		return a;
	}
}
