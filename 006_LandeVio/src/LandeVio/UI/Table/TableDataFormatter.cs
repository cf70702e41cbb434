/*
 * Builds display text from five table column references, either as their column short names
 * wrapped in << >> or as the active row's values. The constructor resolves each reference's short
 * name once through the table data provider. BuildResultString picks the mode, and both builders
 * append entries through ReferenceValueFormatter, which applies the delimiter and force-delimiter
 * rules. An optional override replaces the value of one reference.
 */
using System;

namespace LandeVio.UI.Table
{
    public sealed class TableDataFormatter
    {
        #region Variable(s)
        private readonly bool _isShowFieldCodes;
        private readonly bool _isUpperCase;
        private readonly bool _isForceDelimiter;
        private readonly Delimiter _delimiter;
        private readonly string _userDelimiter;

        private readonly object[] _allReferences;
        private readonly ITableDataProvider _tableDataProvider;

        private readonly Tuple<object, string> _valueOverride;

        private readonly string _ref1;
        private readonly string _ref2;
        private readonly string _ref3;
        private readonly string _ref4;
        private readonly string _ref5;
        #endregion

        #region Constructor(s)

        public TableDataFormatter(bool isShowFieldCodes, bool isUpperCase, bool isForceDelimiter, Delimiter delimiter, string userDelimiter, object[] allReferences, ITableDataProvider tableDataProvider, Tuple<object, string> valueOverride = null)
        {
            if (allReferences == null)
                throw new ArgumentNullException("allReferences");
            // Exactly five references are required, matching the five short-name fields filled
            // below.
            if (allReferences.Length != 5)
                throw new ArgumentOutOfRangeException("allReferences");
            if (tableDataProvider == null)
                throw new ArgumentNullException("tableDataProvider");

            _isShowFieldCodes = isShowFieldCodes;
            _isUpperCase = isUpperCase;
            _isForceDelimiter = isForceDelimiter;
            _delimiter = delimiter;
            _userDelimiter = userDelimiter;

            _allReferences = allReferences;
            _tableDataProvider = tableDataProvider;

            _valueOverride = valueOverride;

            // Short names are captured here, so field-code output reflects column registration at
            // construction, while value output looks columns up again on each call.
            _ref1 = GetRegisteredReferenceValue(allReferences[0]);
            _ref2 = GetRegisteredReferenceValue(allReferences[1]);
            _ref3 = GetRegisteredReferenceValue(allReferences[2]);
            _ref4 = GetRegisteredReferenceValue(allReferences[3]);
            _ref5 = GetRegisteredReferenceValue(allReferences[4]);
        }

        #endregion

        #region Mehtod(s) > Private

        private string GetRegisteredReferenceValue(object reference)
        {
            var column = _tableDataProvider.GetRegisteredColumnForReference(reference);
            // An unregistered reference becomes an empty string, which the field-code builder
            // skips.
            return column == null ? string.Empty : column.ColumnShortName;
        }

        #endregion

        #region Method(s) > Public

        public string BuildResultString()
        {
            // Field-code output is not upper-cased; only the value builder applies _isUpperCase.
            if (_isShowFieldCodes)
                return "<<" + BuildShowFieldCodesString() + ">>";

            return BuildTextWithValuesString();
        }

        private string BuildShowFieldCodesString()
        {
            string resultString = string.Empty;
            // counter counts names already appended, so the first non-empty name always opens the
            // text without a delimiter. With Space and names "A", "", "C", "", "" the result is "A
            // C", returned as "<<A C>>".
            int counter = 0;
            // Build reference names separated by the delimiter
            if (!string.IsNullOrEmpty(_ref1))
                resultString = ReferenceValueFormatter(counter++, resultString, _ref1);

            if (!string.IsNullOrEmpty(_ref2))
                resultString = ReferenceValueFormatter(counter++, resultString, _ref2);

            if (!string.IsNullOrEmpty(_ref3))
                resultString = ReferenceValueFormatter(counter++, resultString, _ref3);

            if (!string.IsNullOrEmpty(_ref4))
                resultString = ReferenceValueFormatter(counter++, resultString, _ref4);

            if (!string.IsNullOrEmpty(_ref5))
                resultString = ReferenceValueFormatter(counter, resultString, _ref5);

            return resultString;
        }

        private string BuildTextWithValuesString()
        {
            string resultString = string.Empty;
            var counter = 0;
            foreach (var column in _allReferences)
            {
                var tableColumn = _tableDataProvider.GetRegisteredColumnForReference(column);
                // Unregistered references are skipped without advancing counter, while registered
                // ones with empty values still advance it.
                if (tableColumn == null)
                    continue;

                // Use the override value for this reference
                if (_valueOverride != null && column == _valueOverride.Item1)
                {
                    resultString = ReferenceValueFormatter(counter++, resultString, _valueOverride.Item2);
                }
                else
                {
                    // Get value for corresponding tableColum that should be used within the barCode..
                    var columnValue = _tableDataProvider.GetActiveRowValueForReference(column);
                    resultString = ReferenceValueFormatter(counter++, resultString, columnValue);
                }
            }

            // Upper-casing applies to the joined text, delimiters included.
            return _isUpperCase ? resultString.ToUpper() : resultString;
        }

        private string ReferenceValueFormatter(int count, string resultString, string value)
        {
            var seperator = GetTextSeperator();

            // With force on and Space, values "A", "", "C" build "A", then "A ", then "A  C"; with
            // force off they build "A C". An empty value at count 0 never adds a delimiter.
            if (string.IsNullOrEmpty(value))
            {
                if (!_isForceDelimiter || count <= 0)
                    return resultString;
                return resultString + seperator;
            }

            // A non-empty value starts the text bare unless forcing is on and earlier empty
            // entries were counted: values "", "B" with force on give " B".
            if (string.IsNullOrEmpty(resultString) && (count <= 0 || !_isForceDelimiter))
                return value;

            return resultString + seperator + value;
        }

        private string GetTextSeperator()
        {
            // Unlisted Delimiter values yield no separator, and a null user delimiter also
            // concatenates as nothing.
            switch (_delimiter)
            {
                case Delimiter.None:
                    return string.Empty;
                case Delimiter.Space:
                    return " ";
                case Delimiter.LineBreak:
                    return "\n";
                case Delimiter.UserDefined:
                    return _userDelimiter;
                case Delimiter.Uid:
                    return "[Uid]";
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
