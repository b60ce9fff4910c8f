/// <summary>
/// Keeps a live count for each API object type in a static array, which OnCreate raises and
/// OnDelete lowers. Types run from 0 to otListIndexJob (11), matching the array size otTypeCount
/// (12). The unsigned check ignores any other value, including negatives.
/// </summary>
internal class ApiObjectCounter
{
	public static void OnCreate(ApiObjectCounter.ApiObjectType type)
	{
		if ((uint)type <= (uint)ApiObjectCounter.ApiObjectType.otListIndexJob)
		{
			ApiObjectCounter.count[(int)type]++;
		}
	}

	public static void OnDelete(ApiObjectCounter.ApiObjectType type)
	{
		if ((uint)type <= (uint)ApiObjectCounter.ApiObjectType.otListIndexJob)
		{
			ApiObjectCounter.count[(int)type]--;
		}
	}

	protected static int[] count = new int[(int)ApiObjectCounter.ApiObjectType.otTypeCount];

	public enum ApiObjectType
	{
		otTypeFirst,
		otWordListBuilder = 0,
		otFileConverter,
		otIndexJob,
		otJobErrorInfo,
		otSearchFilter,
		otSearchJob,
		otSearchReportJob,
		otSearchResults,
		otOptions,
		otServer,
		otIndexCache,
		otListIndexJob,
		otTypeCount = 12
	}
}
