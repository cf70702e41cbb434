/*
 * Event argument that holds a single read-only flag, set by the constructor and not changed
 * afterwards.
 */
namespace LandeVio.UI
{
    public sealed class ReadonlyDocumentChangedEventParameters
    {

        public ReadonlyDocumentChangedEventParameters(bool isReadonly)
        {
            IsReadOnly = isReadonly;
        }


        public bool IsReadOnly { get; private set; }
    }
}
