namespace LandeVio.Core
{
    using System;

    /// <summary>
    /// Identifies a key or value in a <see cref="System.Collections.Generic.IDictionary{TKey,TValue}"/> that can contain a resource-based string.
    /// </summary>
    public sealed class DictionaryStringAttribute : Attribute
    {
        /// <summary>
        /// The _value.
        /// </summary>
        private readonly string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DictionaryStringAttribute"/> class.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        public DictionaryStringAttribute(string value)
        {
            // Value is set only by this constructor. The parameterless one leaves it null, so
            // ResourceKey alone identifies the text.
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DictionaryStringAttribute"/> class.
        /// </summary>
        public DictionaryStringAttribute()
        {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public string Value
        {
            get
            {
                // Null whenever the parameterless constructor was used.
                return this.value;
            }
        }

        /// <summary>
        /// Gets or sets the resource key.
        /// </summary>
        public string ResourceKey { get; set; }
    }
}
