/*
 * There are three distinct values. NotStarted, Draft and NotRunning equal Pending, PartialFailure
 * equals Failed, and CompletedSuccessfully equals Completed, so an alias cannot be told apart from
 * its base value at run time.
 */
namespace CostInsights.Domain.Enums
{
	public enum CostRetrievalStatus : uint
	{
		Pending,
		Failed,
		Completed,
		NotStarted = Pending,
		Draft = Pending,
		NotRunning = Pending,
		PartialFailure = Failed,
		CompletedSuccessfully = Completed
	}
}
