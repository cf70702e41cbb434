namespace LandeVio.UI
{
    /// <summary>
    /// Handles a collection change before it happens; setting Cancel on the arguments stops it.
    /// </summary>
    public delegate void CollectionChangingEventHandler<T>(object sender, NotifyCollectionChangingEventArgs<T> e);
}
