using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using Xunit;

namespace LandeVio.Tests.PropertyGrid
{
	public class CollectionHelperTests
	{
		private class NoDefaultConstructor
		{
			public NoDefaultConstructor(int value) { }
		}

		public static IEnumerable<object[]> CanAddItemCases()
		{
			yield return new object[] { new List<string>(), false };           // string has no parameterless constructor
			yield return new object[] { new List<int>(), true };               // value types can always be created
			yield return new object[] { new List<ArrayList>(), true };
			yield return new object[] { new List<NoDefaultConstructor>(), false };
			yield return new object[] { new int[2], false };                   // fixed size
			yield return new object[] { new ReadOnlyCollection<int>(new int[0]), false };
			yield return new object[] { new ArrayList(), false };              // no item type known
			yield return new object[] { "not a list", false };
		}

		[Theory]
		[MemberData(nameof(CanAddItemCases))]
		public void CanAddItem_NeedsAGrowableListWhoseItemTypeCanBeCreated(object collection, bool expected)
		{
			Assert.Equal(expected, CollectionHelper.CanAddItem(collection));
		}

		[Fact]
		public void CanAddItem_AllowingNull_AcceptsAnyGrowableList()
		{
			Assert.True(CollectionHelper.CanAddItem(new List<string>(), true));
			Assert.False(CollectionHelper.CanAddItem(new string[1], true));
		}

		[Fact]
		public void CreateItem_CreatesTheListsItemType()
		{
			Assert.IsType<ArrayList>(CollectionHelper.CreateItem(new List<ArrayList>()));
			Assert.Equal(0, CollectionHelper.CreateItem(new List<int>()));
			Assert.Null(CollectionHelper.CreateItem(new List<NoDefaultConstructor>()));
		}

		[Fact]
		public void AddItem_AddsOnlyToGrowableLists()
		{
			var list = new List<int>();
			Assert.True(CollectionHelper.AddItem(list, 5));
			Assert.Equal(new[] { 5 }, list);
			Assert.False(CollectionHelper.AddItem(new int[1], 5));
		}
	}
}
