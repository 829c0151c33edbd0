using System.Linq;
using System.Reflection;
using Xunit;

namespace ReportingSSRS.Tests
{
    public class ReportsHelpersTests
    {
        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "1 Secs ")]
        [InlineData(60, "1 Mins ")]
        [InlineData(3600, "1 Hrs ")]
        [InlineData(86400, "1 Days ")]
        [InlineData(90061, "1 Days 1 Hrs 1 Mins ")]
        public void ConvertSecondsNamesEachUnitAndDropsSecondsOnceThereAreDays(int seconds, string expected)
        {
            Assert.Equal(expected, ReportsHelpers.convertSeconds(seconds, "en-US"));
        }

        [Fact]
        public void GetStringAnswersEveryNameTheDesignerNames()
        {
            Assert.Equal("Duration", ReportsHelpers.getString("Column_Duration", "en-US"));

            var names = typeof(ReportsHelpers).Assembly.GetType("ReportingSSRS.Resources.Resource")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
            Assert.Equal(209, names.Count);
            Assert.All(names, name => Assert.False(string.IsNullOrEmpty(ReportsHelpers.getString(name, "en-US")), name));
        }
    }
}
