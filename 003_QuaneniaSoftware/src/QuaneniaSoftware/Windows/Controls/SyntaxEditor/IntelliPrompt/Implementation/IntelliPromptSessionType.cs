using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Represents an IntelliPrompt session type.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	public class IntelliPromptSessionType : IIntelliPromptSessionType {
		
		private bool areMultipleSessionsAllowed;
		private string key;

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">The key to uniquely identify the IntelliPrompt session type.</param>
		public IntelliPromptSessionType(string key) : this(key, false) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">The key to uniquely identify the IntelliPrompt session type.</param>
		/// <param name="areMultipleSessionsAllowed">A value indicating whether multiple sessions are allowed.</param>
		public IntelliPromptSessionType(string key, bool areMultipleSessionsAllowed) {
			if (key == null) throw new ArgumentNullException("key");
			this.Key = key;
			this.AreMultipleSessionsAllowed = areMultipleSessionsAllowed;
		}

		/// <summary>
		/// Gets a value indicating whether multiple sessions are allowed.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if multiple sessions are allowed; otherwise, <see langword="false"/>.
		/// </value>
		public bool AreMultipleSessionsAllowed {
			get { return areMultipleSessionsAllowed; }
			private set { areMultipleSessionsAllowed = value; }
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current <see cref="IntelliPromptSessionType"/>.</returns>
		public override int GetHashCode() {
			return Key.GetHashCode();
		}

		/// <summary>
		/// Gets the key used to identify the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <value>The key that identifies the <see cref="IntelliPromptSessionType"/> class.</value>
		public string Key {
			get { return key; }
			private set { key = value; }
		}
	}
}
