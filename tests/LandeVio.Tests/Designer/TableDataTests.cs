using System;
using System.Collections.Generic;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.DataSource;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Table;
using Xunit;

namespace LandeVio.Tests.Designer
{
    public class TableDataTests
    {
        /// <summary>
        /// Answers "active:&lt;column&gt;" for the active row and "r&lt;row&gt;:&lt;column&gt;" for a given row.
        /// </summary>
        private sealed class RowProvider : ITableDataProvider
        {
            private readonly Dictionary<object, string> columns = new Dictionary<object, string>();

            public event EventHandler<ActiveRowColumnValueChangedEventArgs> ActiveRowColumnValueChanged { add { } remove { } }
            public ITableViewModel LinkedTableViewModel { get { return null; } }
            public ColumnInfo GetNextColumnForReference(object reference) { return new ColumnInfo(0); }
            public void RemoveReference(object reference) { columns.Remove(reference); }
            public void RemoveReferences(IEnumerable<object> references) { foreach (var r in references) columns.Remove(r); }
            public string GetActiveRowValueForReference(object reference) { return "active:" + columns[reference]; }
            public string GetRowValueForReference(int row, object reference) { return "r" + row + ":" + columns[reference]; }
            public void UnlinkTableViewModel() { }
            public void UpdateColumnValue(string column, string value) { }
            public string ChangeColumnForReference(object reference, string columnShortName) { columns[reference] = columnShortName; return string.Empty; }
            public void ChangeLinkedTableViewModel(ITableViewModel linkedTableViewModel) { }
            public ColumnInfo GetRegisteredColumnForReference(object reference) { return null; }
            public void ResetColumnReference() { }
            public void SetMinColumn(int value) { }
        }

        [Theory]
        [InlineData(DrawCodes.None, "active:A/active:c")]
        [InlineData(DrawCodes.Print, "r4:A/r4:c")]
        [InlineData(DrawCodes.Print | DrawCodes.ForceUpperCase, "R4:A/R4:C")]
        [InlineData(DrawCodes.FieldCodes, "^FH^FDA/c^FS")]
        public void TableTextJoinsColumnsPerDrawCode(DrawCodes codes, string expected)
        {
            var source = new TableDataSource(new RowProvider()) { PrintRow = 4, Delimiter = Delimiter.UserDefined, UserDelimiter = "/" };
            source.TableColumn2 = "c";
            source.ChangeColumnForReference("TableColumn2");

            Assert.Equal(expected, source.GetText(codes));
        }

        [Theory]
        [InlineData(Delimiter.Comma, "active:A,active:c")]
        [InlineData(Delimiter.Tab, "active:A\tactive:c")]
        public void TableTextJoinsColumnsWithTheChosenDelimiter(Delimiter delimiter, string expected)
        {
            var source = new TableDataSource(new RowProvider()) { Delimiter = delimiter };
            source.TableColumn2 = "c";
            source.ChangeColumnForReference("TableColumn2");

            Assert.Equal(expected, source.GetText(DrawCodes.None));
        }

        [Fact]
        public void NewReferencesTakeTheLowestFreeColumnAtOrAboveTheMinimum()
        {
            var provider = new DefaultTableDataProvider();
            object first = new object(), second = new object(), third = new object(), fourth = new object();
            provider.SetMinColumn(1);

            Assert.Equal("B", provider.GetNextColumnForReference(first).ColumnShortName);
            Assert.Equal("C", provider.GetNextColumnForReference(second).ColumnShortName);
            Assert.Equal("D", provider.GetNextColumnForReference(third).ColumnShortName);
            Assert.Same(provider.GetNextColumnForReference(first), provider.GetRegisteredColumnForReference(first));

            provider.RemoveReference(second);

            Assert.Equal(2, provider.GetNextColumnForReference(fourth).ColumnNumber);
            Assert.Null(provider.GetRegisteredColumnForReference(second));
        }

        [Fact]
        public void ARaisedMinimumIsTheFirstFreeColumnWhenAllReferencesLieBelowIt()
        {
            var provider = new DefaultTableDataProvider();
            provider.GetNextColumnForReference(new object());
            provider.SetMinColumn(2);

            Assert.Equal("C", provider.GetNextColumnForReference(new object()).ColumnShortName);
        }

        [Theory]
        [InlineData("A", 0)]
        [InlineData("Z", 25)]
        [InlineData("AA", 26)]
        [InlineData("ab", 27)]
        public void ColumnNamesMapToColumnNumbers(string name, int number)
        {
            var provider = new DefaultTableDataProvider();
            var reference = new object();

            provider.ChangeColumnForReference(reference, name);

            Assert.Equal(number, provider.GetRegisteredColumnForReference(reference).ColumnNumber);
            Assert.Equal(name.ToUpperInvariant(), provider.GetRegisteredColumnForReference(reference).ColumnShortName);
        }

        [Fact]
        public void EmptyColumnNameRemovesTheReference()
        {
            var provider = new DefaultTableDataProvider();
            var reference = new object();
            provider.ChangeColumnForReference(reference, "C");

            var text = provider.ChangeColumnForReference(reference, string.Empty);

            Assert.Null(provider.GetRegisteredColumnForReference(reference));
            Assert.Equal(string.Empty, text);
        }
    }
}
