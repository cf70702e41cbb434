using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using Xunit;

namespace LandeVio.Tests.PropertyGrid
{
	public class StringFilterOperationTests
	{
		[Theory]
		[InlineData(StringFilterOperation.Equals, "Width", "width", true)]
		[InlineData(StringFilterOperation.Equals, "Width", "Wid", false)]
		[InlineData(StringFilterOperation.NotEquals, "Width", "Height", true)]
		[InlineData(StringFilterOperation.Contains, "BorderBrush", "brush", true)]
		[InlineData(StringFilterOperation.NotContains, "BorderBrush", "brush", false)]
		[InlineData(StringFilterOperation.StartsWith, "BorderBrush", "Border", true)]
		[InlineData(StringFilterOperation.NotStartsWith, "BorderBrush", "Brush", true)]
		[InlineData(StringFilterOperation.EndsWith, "BorderBrush", "Border", false)]
		[InlineData(StringFilterOperation.NotEndsWith, "BorderBrush", "Border", true)]
		[InlineData(StringFilterOperation.RegexMatch, "Margin", "^m.r", true)]
		[InlineData(StringFilterOperation.NotRegexMatch, "Margin", "^m.r", false)]
		public void Matches_AppliesTheOperationIgnoringCase(StringFilterOperation operation, string source, string target, bool expected)
		{
			Assert.Equal(expected, StringFilterOperations.Matches(operation, source, target));
		}
	}
}
