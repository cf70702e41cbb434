namespace LandeVio.Core
{
    using System;

    /// <summary>
    /// Represents a circular stack (i.e. a fixed-capacity last-in, first-out collection of objects in which the oldest 
    /// items are "pushed" off of the stack to make way for newer ones once the stack's capacity is reached).
    /// </summary>
    /// <typeparam name="T">Type of object that is stored in stack.</typeparam>
    [Serializable]
    public sealed class CircularStack<T>
    {
        /// <summary>
        /// Backing store for the data.
        /// </summary>
        private readonly T[] items;

        /// <summary>
        /// The bottom of the stack.
        /// </summary>
        private int bottom;

        /// <summary>
        /// The top of the stack.
        /// </summary>
        private int top = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularStack{T}"/> class.
        /// </summary>
        /// <param name="capacity">The maximum number of items in the stack.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="capacity"/> is less than 1.</exception>
        public CircularStack(int capacity)
        {
            // A zero capacity is rejected because the stack always needs at least one usable slot
            // besides its spare one.
            if (capacity < 1)
            {
                throw new ArgumentOutOfRangeException("capacity", "Capacity must be one or greater.");
            }

            // One spare slot beyond the capacity keeps top and bottom distinct when the stack is
            // empty, so an empty stack and a full one never share the same index pair.
            this.items = new T[capacity + 1];
        }

        /// <summary>
        /// Gets a value indicating whether the stack is full (where pushing more objects onto the
        /// stack will cause others to be "lost").
        /// </summary>
        private bool IsFull
        {
            get
            {
                // Full is detected when top has wrapped onto bottom; the spare slot keeps this
                // from matching the empty state, where top sits one past bottom.
                return this.top == this.bottom;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.Int32"/> representing the maximum number of items that can be stored in the stack.
        /// </summary>
        /// <value>The <see cref="System.Int32"/> representing the maximum number of items that can be stored in the stack.</value>
        public int Capacity
        {
            // Excludes the spare slot added in the constructor.
            get { return this.items.Length - 1; }
        }

        /// <summary>
        /// Gets the <see cref="System.Int32"/> representing the number of <typeparamref name="T"/> objects on the stack.
        /// </summary>
        /// <value>The <see cref="System.Int32"/> representing the number of <typeparamref name="T"/> objects on the stack.</value>
        public int Count
        {
            get
            {
                // The gap between top and bottom, less the spare slot. With top 1 and bottom 0, as
                // after construction or Clear, this gives 0.
                int ct = this.top - this.bottom - 1;

                // After top wraps below bottom the difference is negative, so the array length is
                // added back. With length 3, top 1 and bottom 1, the result is -1 + 3 = 2.
                if (ct < 0)
                    ct += this.items.Length;

                return ct;
            }
        }

        /// <summary>
        /// Returns the value at the top of the stack without removing it.
        /// </summary>
        /// <returns>The value of the item at the top of the stack.</returns>
        public T Peek()
        {
            // No empty check here, so on an empty stack this returns whatever the top slot holds,
            // which is the default value after construction or Clear.
            return this.items[this.top];
        }

        /// <summary>
        /// Inserts an object at the top of the stack.
        /// </summary>
        /// <param name="item">The <typeparamref name="T"/> object to push onto the stack.</param>
        public void Push(T item)
        {
            // When the stack is full, bottom advances first so the oldest entry is dropped before
            // the new item overwrites its slot. Fullness is tested before top moves.
            if (this.IsFull)
            {
                // There's no room, move the bottom of the stack.
                this.bottom++;

                // Check if we're past the last slot.
                if (this.bottom > this.items.GetUpperBound(0))
                {
                    // Bottom wraps to the start of the array in the same way top does.
                    this.bottom = 0;
                }
            }

            // Adjust the top of the stack.
            if (this.top + 1 > this.items.GetUpperBound(0))
            {
                // Wraps top so the pre-increment below lands on index 0 rather than past the end
                // of the array.
                this.top = -1;
            }

            // Place the item at the top of the stack.
            this.items[++this.top] = item;
        }

        /// <summary>
        /// Removes and returns the object at the top of the stack.
        /// </summary>
        /// <returns>The <typeparamref name="T"/> object at the top of the stack.</returns>
        /// <exception cref="InvalidOperationException">The stack is empty.</exception>
        public T Pop()
        {
            // Popping an empty stack throws, unlike Peek.
            if (this.Count <= 0)
            {
                throw new InvalidOperationException("The stack is empty.");
            }

            var item = this.items[this.top];
            // The slot is reset to default so the stack holds no reference to an item it no longer
            // contains.
            this.items[this.top--] = default(T);

            // Moving below index 0 wraps top back to the upper bound; bottom stays where it is.
            if (this.top < 0)
            {
                this.top = this.items.GetUpperBound(0);
            }

            return item;
        }

        /// <summary>
        /// Removes all objects from the stack.
        /// </summary>
        public void Clear()
        {
            // An empty stack is already in its reset state, so the array sweep is skipped.
            if (this.Count == 0)
            {
                return;
            }

            for (int ix = 0; ix < this.items.Length; ix++)
            {
                this.items[ix] = default(T);
            }

            // These are the same starting positions the constructor leaves, so Count reads 0
            // again.
            this.top = 1;
            this.bottom = 0;
        }
    }
}
