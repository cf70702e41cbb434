namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Provides a base content provider wrapper around the actual content.
	/// </summary>
    public class DirectContentProvider : IContentProvider {
		
		private object content;

		/// <summary>
		/// Initializes a new instance of the <see cref="DirectContentProvider"/> class.
		/// </summary>
		/// <param name="content">The actual content used in the provider.</param>
		public DirectContentProvider(object content) {
			this.Content = content;
		}

		/// <summary>
		/// Returns the actual content used in the provider.
		/// </summary>
		/// <returns>The actual content used in the provider.</returns>
		object IContentProvider.GetContent() {
			return Content;
		}

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		/// <value>The content.</value>
		public object Content {
			get { return content; }
			set { content = value; }
		}
	}
}
