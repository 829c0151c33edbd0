using Xunit;

namespace ReportingSSRS.Tests
{
    public class ReportsHelpersTests
    {
        [Theory]
        [InlineData(0, "")]
        [InlineData(3661, "1 Hrs 1 Mins 1 Secs ")]
        [InlineData(90061, "1 Days 1 Hrs 1 Mins ")]
        public void ConvertSecondsNamesEachUnitAndDropsSecondsOnceThereAreDays(int seconds, string expected)
        {
            Assert.Equal(expected, ReportsHelpers.convertSeconds(seconds, "en-US"));
        }

        [Fact]
        public void GetStringFindsAColumnNameOfTheReports()
        {
            Assert.Equal("Duration", ReportsHelpers.getString("Column_Duration", "en-US"));
        }
    }
}
