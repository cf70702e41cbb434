namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Xml;
	using System.Text;
	using QuaneniaSoftware.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

	/// <summary>
	/// Converts a simple HTML snippet to a <see cref="System.Windows.Controls.TextBlock"/>.
	/// </summary>
	public class HtmlContentProvider : IContentProvider {

		// Fields
		private string htmlSnippet;
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlContentProvider"/> class.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		public HtmlContentProvider(string htmlSnippet) {
			this.HtmlSnippet = htmlSnippet;
		}
		
		/// <summary>
		/// Applies the specified style to the run.
		/// </summary>
		/// <param name="run">The run.</param>
		/// <param name="styleValue">The style value.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void ApplySingleStyle(Inline run, string styleValue) {
			if (styleValue == null)
				return;
				
			var styles = styleValue.Split(new char[] { ';' });

			foreach (var style in styles) {
				var trimmedStyle = style.Trim();
				if (trimmedStyle.Length > 0) {
					var keyValuePair = trimmedStyle.Split(new char[] { ':' });
					if (keyValuePair.Length == 2) {
						var key = keyValuePair[0].Trim();
						var value = keyValuePair[1].Trim();
						if (value.Length > 0) {
							switch (key) {
								case "background":
									try {
										run.Background = (Brush)BindingFactory.a(new Color?(UIColor.FromWebColor(value).ToColor()));
									}
									catch (ArgumentException) {
									}
									break;
								case "color":
									try {
										run.Foreground = (Brush)BindingFactory.a(new Color?(UIColor.FromWebColor(value).ToColor()));
									}
									catch (ArgumentException) {
									}
									break;
								case "font-family":
									run.FontFamily = new FontFamily(value);
									break;
								case "font-size": {
									double fontSize;
									if ((value.Length > 2) && (!Char.IsNumber(value[value.Length - 2]))) {
										if (double.TryParse(value.Substring(0, value.Length - 2), out fontSize))
											run.FontSize = fontSize * 96 / 72;
									}
									else if (double.TryParse(value, out fontSize)) {
										run.FontSize = fontSize * 96 / 72;
									}
									break;
								}
								case "font-style": {
									var valueUpper = value.ToUpper(CultureInfo.InvariantCulture);
									switch (valueUpper) {
										case "INHERIT":
											break;
										case "ITALIC":
											run.FontStyle = FontStyles.Italic;
											break;
										case "NORMAL":
											run.FontStyle = FontStyles.Normal;
											break;
									}
									break;
								}
								case "font-weight": {
									var valueUpper = value.ToUpper(CultureInfo.InvariantCulture);
									switch (valueUpper) {
										case "BOLD":
											run.FontWeight = FontWeights.Bold;
											break;
										case "INHERIT":
											break;
										case "NORMAL":
											run.FontWeight = FontWeights.Normal;
											break;
									}
									break;
								}
								case "text-decoration": {
									var valueUpper = value.ToUpper(CultureInfo.InvariantCulture);
									switch (valueUpper) {
										case "LINE-THROUGH":
											run.TextDecorations = TextDecorations.Strikethrough;
											break;
										case "UNDERLINE":
											run.TextDecorations = TextDecorations.Underline;
											break;
										default:
											run.TextDecorations = null;
											break;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="System.Windows.Documents.Span"/> from the specified <see cref="System.Xml.XmlReader"/>.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="parentTag">The parent tag.</param>
		/// <param name="parentSpan">The parent span.</param>
		private Span ConvertSpan(XmlReader reader, string parentTag, Span parentSpan) {
			Inline inlineNode;
	
			while (reader.Read()) {
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						inlineNode = ConvertTag(reader);
						if (inlineNode != null)
							parentSpan.Inlines.Add(inlineNode);
						break;
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						parentSpan.Inlines.Add(reader.Value);
						break;
					case XmlNodeType.Text:
						parentSpan.Inlines.Add(reader.Value);
						break;
					case XmlNodeType.EndElement: {
						var endTag = reader.Name.ToLower(CultureInfo.CurrentCulture);
						if (endTag == parentTag)
							return parentSpan;
						break;
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Creates a <see cref="System.Windows.UIElement"/> from the specified HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <returns>A <see cref="System.Windows.UIElement"/> representing the HTML snippet.</returns>
		private UIElement ConvertSnippet(string htmlSnippet) {
			UIElement uiElement;
			string snippet = string.Format(CultureInfo.InvariantCulture, "<snippet>{0}</snippet>", new object[] {htmlSnippet});
			snippet = snippet.Replace("<br>", "<br />");
			var textReader = new StringReader(snippet);
			try {
				var reader = XmlReader.Create(textReader);

				var block = new TextBlock();
				block.SnapsToDevicePixels = true;
				block.TextWrapping = TextWrapping.Wrap;
				block.Inlines.Add(ConvertSpan(reader));
				
				uiElement = block;
			}
			finally {
				if (textReader != null)
					textReader.Dispose();
			}

			return uiElement;
		}

		/// <summary>
		/// Creates a <see cref="System.Windows.Documents.Inline"/> from the specified <see cref="System.Xml.XmlReader"/>.
		/// </summary>
		/// <param name="reader">The reader.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private Inline ConvertTag(XmlReader reader) {
			Inline inlineNode = null;
			var styleValue = reader.GetAttribute("style");
			var name = reader.Name.ToLower(CultureInfo.CurrentCulture);
			
			switch (name) {
				case "a": {
					var navigateUri = reader.GetAttribute("href");
					if ((navigateUri != null) && (!reader.IsEmptyElement))
						inlineNode = ConvertSpan(reader, name, new Hyperlink() { NavigateUri = new Uri(navigateUri, UriKind.RelativeOrAbsolute) });
					break;
				}
				case "b": {
					if (!reader.IsEmptyElement)
						inlineNode = ConvertSpan(reader, name, new Bold());
					break;
				}
				case "i": {
					if (!reader.IsEmptyElement)
						inlineNode = ConvertSpan(reader, name, new Italic());
					break;
				}
				case "img": {
					var source = reader.GetAttribute("src");
					if (source != null) {
						var image = ResolveImage(source);
						if (image != null) {
							var inlineContainer = new InlineUIContainer();
							inlineContainer.Child = image;
							inlineNode = inlineContainer;

							var alignment = reader.GetAttribute("align");
							if (alignment != null) {
								alignment = alignment.ToLower(CultureInfo.CurrentCulture);
								if (alignment == "bottom")
									inlineNode.BaselineAlignment = BaselineAlignment.Bottom;
								else
									inlineNode.BaselineAlignment = BaselineAlignment.Baseline;
							}
						}
					}
					break;
				}
				case "br":
				case "p": {
					inlineNode = new LineBreak();
					break;
				}
				case "span": {
					if (!reader.IsEmptyElement)
						inlineNode = ConvertSpan(reader, name, new Span());
					break;
				}
				case "u": {
					if (!reader.IsEmptyElement)
						inlineNode = ConvertSpan(reader, name, new Underline());
					break;
				}
			}
			
			if (inlineNode != null)
				ApplySingleStyle(inlineNode, styleValue);
			
			return inlineNode;
		}
		
		/// <summary>
		/// Escapes the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		public static string Escape(string text) {
			return EscapeText(text, true);
		}
		
		/// <summary>Returns the object to be used as the Content.</summary>
		/// <returns>The object to be used as the Content.</returns>
		public virtual object GetContent() {
			return ConvertSnippet(this.HtmlSnippet);
		}
		
		/// <summary>
		/// Returns the image that corresponds to the specified source path.
		/// </summary>
		/// <param name="source">The source path.</param>
		/// <returns>An <see cref="Image"/> for the source path.</returns>
		/// <remarks>This method is intended to be overridden by derived classes.</remarks>
		protected virtual Image GetImage(string source) {
			return null;
		}

		/// <summary>
		/// Escapes the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="attribute">if set to <see langword="true" />, the escaping is for an attribute value.</param>
		/// <returns>Escaped text.</returns>
		internal static string EscapeText(string text, bool attribute) {
			if (text == null)
				return null;
				
			StringBuilder stringBuilder = new StringBuilder();
			string str = text;
			int index = 0;

			while (index < str.Length) {
				char ch = str[index];
				int charCode = (int)ch;

				switch (ch) {
					case '<':
						stringBuilder.Append("&lt;");
						break;
					case '>':
						stringBuilder.Append("&gt;");
						break;
					case '&':
						stringBuilder.Append("&amp;");
						break;
					case '"':
						stringBuilder.Append("&quot;");
						break;
					case '\n':
						if (attribute)
							stringBuilder.Append("&#10;");
						else
							stringBuilder.Append("\n");
						break;
					case '\r':
						break;
					default:
						if (ch < '\x00a0')
							stringBuilder.Append(ch);
						else if (char.IsHighSurrogate(ch) && index + 1 < str.Length && char.IsLowSurrogate(str[index + 1]))
							stringBuilder.Append("&#" + char.ConvertToUtf32(ch, str[++index]).ToString(NumberFormatInfo.InvariantInfo) + ";");
						else
							stringBuilder.Append("&#" + charCode.ToString(NumberFormatInfo.InvariantInfo) + ";");
						break;
				}
				index++;
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns an <see cref="Image"/> that corresponds to the specified source path.
		/// </summary>
		/// <param name="source">The source path.</param>
		/// <returns>An <see cref="Image"/> associated with the source path.</returns>
		private Image ResolveImage(string source) {
			if (source != null) {
				if (source.StartsWith("Internal://", StringComparison.OrdinalIgnoreCase)) {
					var imageName = source.Substring("Internal://".Length);

					try {
						var allowedImage = (CommonImage)Enum.Parse(typeof(CommonImage), imageName, true);
						var sourceProvider = new CommonImageSourceProvider(allowedImage);
						return new Image() { SnapsToDevicePixels = true, Stretch = System.Windows.Media.Stretch.None, Source = sourceProvider.GetImageSource() };
					}
					catch (ArgumentNullException) {
					}
					catch (ArgumentException) {
					}
				}
			}

			return GetImage(source);
		}
		
		/// <summary>
		/// Creates a <see cref="System.Windows.Documents.Inline"/> or a <see cref="System.Windows.Documents.Span"/> from the specified <see cref="System.Xml.XmlReader"/>.
		/// </summary>
		/// <param name="reader">The reader.</param>
		private Inline ConvertSpan(XmlReader reader) {
			Inline inlineNode;
			var span = new Span();
			
			while (reader.Read()) {
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						inlineNode = ConvertTag(reader);
						if (inlineNode != null)
							span.Inlines.Add(inlineNode);
						break;
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						span.Inlines.Add(reader.Value);
						break;
					case XmlNodeType.Text:
						span.Inlines.Add(reader.Value);
						break;
				}
			}
			return span;
		}


		// Properties
		
		/// <summary>
		/// Gets or sets the HTML snippet.
		/// </summary>
		/// <value>The HTML snippet.</value>
		public string HtmlSnippet {
			get { return this.htmlSnippet; }
			set { this.htmlSnippet = value; }
		}
	}
}
