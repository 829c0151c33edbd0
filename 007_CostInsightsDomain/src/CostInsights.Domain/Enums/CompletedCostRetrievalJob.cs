namespace CostInsights.Domain.Enums
{
	public enum CostRetrievalStatus : uint
	{
		Pending,
		Failed,
		Completed
	}
}
