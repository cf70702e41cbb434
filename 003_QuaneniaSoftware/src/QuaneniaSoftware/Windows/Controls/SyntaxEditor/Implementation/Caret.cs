namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	using System;
	using QuaneniaSoftware.Products.SyntaxEditor;
	using QuaneniaSoftware.Text;

	internal class Caret : ICaret {
		private CaretStyle insertStyle;
		private bool isVisible;
		private SyntaxEditor editor;
		private bool resumeClockOnNextTick;
		private int blinkInterval = 500;
		private byte insertWidth = 1;
		private CaretStyle overwriteStyle = CaretStyle.Block;
		private byte overwriteWidth = 1;

		internal event EventHandler VisibilityChanged;

		internal event EventHandler BlinkResumed;

		internal Caret(SyntaxEditor editor) => this.editor = editor;

		private void OnVisibleChanged(EventArgs e) {
			EventHandler handler = this.VisibilityChanged;
			if (handler != null)
				handler(this, e);
		}

		private void OnBlinkResumed(EventArgs e) {
			EventHandler handler = this.BlinkResumed;
			if (handler != null)
				handler(this, e);
		}

		internal void HandleBlinkTimer(UniversalTimer timer) {
			if (resumeClockOnNextTick) {
				resumeClockOnNextTick = false;
				timer.Stop(0);
				return;
			}

			this.IsVisible = !this.IsVisible;
			if (this.BlinkInterval <= 0)
				return;

			timer.Restart(0, this.BlinkInterval);
		}

		private void ResumeClockOnNextTick() {
			resumeClockOnNextTick = false;
			this.OnBlinkResumed(EventArgs.Empty);
		}

		public int BlinkInterval {
			get => blinkInterval;
			set {
				if (blinkInterval != value) {
					blinkInterval = value;
					ResumeBlinking();
				}
			}
		}

		public int CharacterColumn => editor.ActiveView.GetCharacterColumn(Position);

		#region DisplayCharacterColumn

		public int DisplayCharacterColumn => CharacterColumn + 1;

		#endregion

		#region DisplayPosition

		[Obsolete("Use the Position property instead, as TextPosition structures now have DisplayLine and DisplayCharacter properties that are one-based.  This DisplayPosition property will be removed in a future version.")]
		public TextPosition DisplayPosition {
			get {
				TextPosition position = Position;
				return new TextPosition(position.Line + 1, position.Character + 1);
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the caret style for insert mode.
		/// </summary>
		public CaretStyle InsertStyle {
			get => insertStyle;
			set {
				this.SuspendBlinking(false);
				insertStyle = value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the width of the caret for insert mode.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para><paramref name="value"/> is less than one.  Passing a value that is less than one will cause this exception to be thrown.</para>
		/// <para><paramref name="value"/> is greater than eight.  Passing a value that is greater than eight will cause this exception to be thrown.</para>
		/// </exception>
		public int InsertWidth {
			get => insertWidth;
			set {
				if ((value <= 0) || (value > 8)) {
					throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));
				}

				this.SuspendBlinking(false);
				insertWidth = (byte)value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets whether the caret is visible.
		/// </summary>
		public bool IsVisible {
			get => isVisible;
			internal set {
				isVisible = value;
				this.OnVisibleChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the offset of the caret in the document.
		/// </summary>
		public int Offset {
			get => editor.ActiveView.Selection.EndOffset;
			set => editor.ActiveView.Selection.StartOffset = value;
		}

		/// <summary>
		/// Gets or sets the caret style for overwrite mode.
		/// </summary>
		public CaretStyle OverwriteStyle {
			get => overwriteStyle;
			set {
				this.SuspendBlinking(false);
				overwriteStyle = value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the width of the caret for overwrite mode.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para><paramref name="value"/> is less than one.  Passing a value that is less than one will cause this exception to be thrown.</para>
		/// <para><paramref name="value"/> is greater than eight.  Passing a value that is greater than eight will cause this exception to be thrown.</para>
		/// </exception>
		public int OverwriteWidth {
			get => overwriteWidth;
			set {
				if ((value <= 0) || (value > 8)) {
					throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));
				}

				this.SuspendBlinking(false);
				overwriteWidth = (byte)value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the caret position.
		/// </summary>
		public TextPosition Position {
			get => editor.ActiveView.Selection.EndPosition;
			set => editor.ActiveView.Selection.StartPosition = value;
		}

		public void ResumeBlinking() {
			this.IsVisible = true;
			this.ResumeClockOnNextTick();
		}

		#region SuspendBlinking

		/// <summary>
		/// Suspends blinking.
		/// </summary>
		/// <param name="show">Whether the caret is shown while suspended.</param>
		public void SuspendBlinking(bool show) {
			resumeClockOnNextTick = true;
			this.IsVisible = show;
		}
		#endregion
	}
}
