// Stand-in for the evveVan engine's C API: hits-in-context reports (dtsSR_MakeReport) and file conversion
// (dtssConvertFile2).
using EngineStandIn;

internal unsafe partial class Module1
{
    internal static void dtsSR_MakeReport(long results, dtsSearchReportJob* job) =>
        ReportMaker.Make(Native.Get<ResultSet>(results), job);

    internal static void dtssConvertFile2(dtsFileConvertJob2* job, short* result)
    {
        var r = new Reporter(job->callback);
        Converter.Convert(job, r);
        if (result != null) *result = (short)(r.ErrorCount == 0 ? 0 : -1);
    }
}
