namespace CostInsights.Domain.Enums
{
	public enum CostRetrievalStatus : uint
	{
		Pending,
		Failed,
		Completed,
		NotStarted,
		Draft,
		NotRunning,
		PartialFailure,
		CompletedSuccessfully
	}
}
