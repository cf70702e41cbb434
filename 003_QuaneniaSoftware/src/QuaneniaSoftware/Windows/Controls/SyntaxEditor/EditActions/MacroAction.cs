namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using QuaneniaSoftware.Products.SyntaxEditor;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Xml;
    using System.Globalization;

    /// <summary>
    /// Represents an action performed by an <see cref="IEditorView"/> or other object in response to a <see cref="SyntaxEditor.EditActionInvoked"/> event.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class MacroAction : EditActionBase, IEnumerable<IEditAction> {
    
        #region Data Elements

        private List<IEditAction> list = new List<IEditAction>();

        #endregion

        /// <summary>
        /// Gets a value indicating whether an <see cref="IEditActionCommand"/> can be recorded in a <see cref="MacroAction"/>.
        /// </summary>
        public override bool CanRecordInMacro {
            get { return false; }
        }

        /// <summary>
        /// Gets the number of actions the <see cref="MacroAction"/> contains.
        /// </summary>
        public int Count {
            get { return this.list.Count; }
        }

        /// <summary>
        /// Executes the edit action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            foreach (IEditAction editAction in this.list)
                view.ExecuteEditAction(editAction);
        }

        /// <summary>
        /// Gets the action at the index.
        /// </summary>
        /// <param name="index">The index of the action to retrieve.</param>
        public IEditAction this[int index] {
            get { return this.list[index]; }
        }

        /// <summary>
        /// Adds an <see cref="IEditAction"/> to the macro.
        /// </summary>
        /// <param name="action">The action to add.</param>
        public void Add(IEditAction action) {
            if (action == null) throw new ArgumentNullException("action");
            if (!action.CanRecordInMacro)
                throw new ArgumentException(SR.GetString(SRName.ExEditActionCannotRecord));
            this.list.Add(action);
        }
        
        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="MacroAction"/>.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator() {
            return this.list.GetEnumerator();
        }
        
        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="MacroAction"/>.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<IEditAction> GetEnumerator() {
            return this.list.GetEnumerator();
        }

        /// <summary>
        /// Reads the state of the edit action from the specified XML reader.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> object from which the action's state should be read.</param>
        public override void ReadFromXml(XmlReader reader) {
            if (reader == null) throw new ArgumentNullException("reader");

            reader.Read();
            if (reader.IsEmptyElement)
                return;
                
            int startingDepth = reader.Depth;
            reader.Read();
            while (!reader.EOF) {
                if (reader.Depth <= startingDepth)
                    break;
                    
                // Get the node type
                XmlNodeType type = reader.NodeType;
                
                if (type == XmlNodeType.Element) {
                    string tagName = reader.Name;
                    if (tagName != null) {
                        if (tagName == "EditAction") {
                            string assemblyFileName = reader.GetAttribute("AssemblyName");
                            string assemblyTypeName = reader.GetAttribute("EditActionType");
                            Type objType = BindingFactory.ResolveType(String.Format(CultureInfo.InvariantCulture, "{0}, {1}", assemblyTypeName, assemblyFileName));
                            if ((objType != null) && (typeof(IEditAction).IsAssignableFrom(objType))) {
                                IEditAction editAction = Activator.CreateInstance(objType) as IEditAction;
                                if (editAction != null) {
                                    editAction.ReadFromXml(reader);
                                    this.Add(editAction);
                                }
                            }
                            
                            // Skip to next tag
                            reader.Read();
                            continue;
                        }
                    }
                }
                
                // Proceed to next tag
                reader.Read();
            }
        }

        /// <summary>
        /// Writes the state of the edit action to the specified XML writer.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> object to which the action's state should be written.</param>
        public override void WriteToXml(XmlWriter writer) {
            if (writer == null) throw new ArgumentNullException("writer");

            // Write the contained actions
            writer.WriteStartElement("MacroActions");
            foreach (IEditAction editAction in this) {
                writer.WriteStartElement("EditAction");
                string assemblyFileName = editAction.GetType().Assembly.FullName;
                int iIndex = assemblyFileName.IndexOf(',');
                if (iIndex > 0) {
                    assemblyFileName = assemblyFileName.Substring(0, iIndex);
                }
                writer.WriteAttributeString("AssemblyName", assemblyFileName);
                writer.WriteAttributeString("EditActionType", editAction.GetType().FullName);
                editAction.WriteToXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

        }
    }
}
