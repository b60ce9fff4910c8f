internal class ApiObjectCounter
{
	public static void OnCreate(ApiObjectCounter.ApiObjectType type)
	{
		if ((uint)type <= (uint)ApiObjectCounter.ApiObjectType.otListIndexJob)
		{
			int[] array = ApiObjectCounter.count;
			int num = (int)type;
			int num2 = array[num] + 1;
			array[num] = num2;
		}
	}

	public static void OnDelete(ApiObjectCounter.ApiObjectType type)
	{
		if ((uint)type <= (uint)ApiObjectCounter.ApiObjectType.otListIndexJob)
		{
			int[] array = ApiObjectCounter.count;
			int num = (int)type;
			int num2 = array[num] - 1;
			array[num] = num2;
		}
	}

	protected static int[] count = new int[12];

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
