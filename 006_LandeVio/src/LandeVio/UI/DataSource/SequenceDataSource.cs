/*
 * Returns the current item of a fixed list wrapped in parentheses, and Increment advances to the
 * next item. GetText resets the index to the first item once it passes the end.
 */
using System.Collections.Generic;

namespace LandeVio.UI.DataSource
{
    public sealed class SequenceDataSource : IDataSource
    {
        private readonly IList<object> _itemsList;

        private int _index;

        public SequenceDataSource(IEnumerable<object> itemsList)
        {           
            // This is a copy, so later changes to the caller's collection do not affect the
            // sequence.
            _itemsList = new List<object>(itemsList);
            _index = 0;
        }

        public void Increment()
        {
            _index++;
        }

        public string GetText(DrawCodes flags)
        {
            if (_itemsList.Count == 0)
            {
                return string.Empty;
            }

            // Any index at or past the end resets to 0 rather than wrapping by remainder, so with
            // 3 items both index 3 and index 5 show item 0.
            if (_index >= _itemsList.Count)
            {
                _index = 0;
            }

            var text = string.Format("({0})", _itemsList[_index]);
            return text;
        }
    }
}
