using System.Linq;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using Xunit;

namespace LandeVio.Tests.PropertyGrid
{
	public class CategoryParserTests
	{
		[Theory]
		[InlineData("Misc", new[] { "Misc" })]
		[InlineData("Appearance.Colors", new[] { "Appearance", "Colors" })]
		[InlineData(" Layout . Size ", new[] { "Layout", "Size" })]
		[InlineData("\"A.B\".C", new[] { "A.B", "C" })]
		public void Parse_SplitsNestedNamesAtDotsOutsideQuotes(string category, string[] expected)
		{
			Assert.Equal(expected, CategoryParser.Parse(category).ToArray());
		}

		[Theory]
		[InlineData("Appearance.Colors", true)]
		[InlineData("Appearance.Fonts", false)]
		[InlineData("Behavior", false)]
		[InlineData("Appearance", false)]
		public void AreEqual_ComparesPartByPart(string editorCategory, bool expected)
		{
			Assert.Equal(expected, CategoryParser.AreEqual(editorCategory, new[] { "Appearance", "Colors" }));
		}

		[Fact]
		public void AreEqual_NullParts_MatchOnlyNullName()
		{
			Assert.True(CategoryParser.AreEqual(null, null));
			Assert.False(CategoryParser.AreEqual("Misc", null));
			Assert.False(CategoryParser.AreEqual(null, new[] { "Misc" }));
		}
	}
}
