using System.Reflection;
using System.Security.Permissions;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Represents common images that can be used by IntelliPrompt members.
/// </summary>
public enum CommonImage
{
	/// <summary>
	/// Represents an assembly.
	/// </summary>
	Assembly,

	/// <summary>
	/// Represents a private class.
	/// </summary>
	ClassPrivate,

	/// <summary>
	/// Represents an internal class.
	/// </summary>
	ClassInternal,

	/// <summary>
	/// Represents a protected class.
	/// </summary>
	ClassProtected,

	/// <summary>
	/// Represents a public class.
	/// </summary>
	ClassPublic,

	/// <summary>
	/// Represents a code snippet.
	/// </summary>
	CodeSnippet,

	/// <summary>
	/// Represents a private constant.
	/// </summary>
	ConstantPrivate,

	/// <summary>
	/// Represents an internal constant.
	/// </summary>
	ConstantInternal,

	/// <summary>
	/// Represents a protected constant.
	/// </summary>
	ConstantProtected,

	/// <summary>
	/// Represents a public constant.
	/// </summary>
	ConstantPublic,

	/// <summary>
	/// Represents a private delegate.
	/// </summary>
	DelegatePrivate,

	/// <summary>
	/// Represents an internal delegate.
	/// </summary>
	DelegateInternal,

	/// <summary>
	/// Represents a protected delegate.
	/// </summary>
	DelegateProtected,

	/// <summary>
	/// Represents a public delegate.
	/// </summary>
	DelegatePublic,

	/// <summary>
	/// Represents an enumeration item.
	/// </summary>
	EnumerationItem,

	/// <summary>
	/// Represents a private enumeration.
	/// </summary>
	EnumerationPrivate,

	/// <summary>
	/// Represents an internal enumeration.
	/// </summary>
	EnumerationInternal,

	/// <summary>
	/// Represents a protected enumeration.
	/// </summary>
	EnumerationProtected,

	/// <summary>
	/// Represents a public enumeration.
	/// </summary>
	EnumerationPublic,

	/// <summary>
	/// Represents a private event.
	/// </summary>
	EventPrivate,

	/// <summary>
	/// Represents an internal event.
	/// </summary>
	EventInternal,

	/// <summary>
	/// Represents a protected event.
	/// </summary>
	EventProtected,

	/// <summary>
	/// Represents a public event.
	/// </summary>
	EventPublic,

	/// <summary>
	/// Represents a private extension method.
	/// </summary>
	ExtensionMethodPrivate,

	/// <summary>
	/// Represents an internal extension method.
	/// </summary>
	ExtensionMethodInternal,

	/// <summary>
	/// Represents a protected extension method.
	/// </summary>
	ExtensionMethodProtected,

	/// <summary>
	/// Represents a public extension method.
	/// </summary>
	ExtensionMethodPublic,

	/// <summary>
	/// Represents a private field.
	/// </summary>
	FieldPrivate,

	/// <summary>
	/// Represents an internal field.
	/// </summary>
	FieldInternal,

	/// <summary>
	/// Represents a protected field.
	/// </summary>
	FieldProtected,

	/// <summary>
	/// Represents a public field.
	/// </summary>
	FieldPublic,

	/// <summary>
	/// Represents a closed folder.
	/// </summary>
	FolderClosed,

	/// <summary>
	/// Represents an argument for a generic type.
	/// </summary>
	GenericArgument,

	/// <summary>
	/// Represents a private interface.
	/// </summary>
	InterfacePrivate,

	/// <summary>
	/// Represents an internal interface.
	/// </summary>
	InterfaceInternal,

	/// <summary>
	/// Represents a protected interface.
	/// </summary>
	InterfaceProtected,

	/// <summary>
	/// Represents a public interface.
	/// </summary>
	InterfacePublic,

	/// <summary>
	/// Represents a keyword.
	/// </summary>
	Keyword,

	/// <summary>
	/// Represents a private method.
	/// </summary>
	MethodPrivate,

	/// <summary>
	/// Represents an internal method.
	/// </summary>
	MethodInternal,

	/// <summary>
	/// Represents a protected method.
	/// </summary>
	MethodProtected,

	/// <summary>
	/// Represents a public method.
	/// </summary>
	MethodPublic,

	/// <summary>
	/// Represents a namespace.
	/// </summary>
	Namespace,

	/// <summary>
	/// Represents an operator.
	/// </summary>
	Operator,

	/// <summary>
	/// Represents a private property.
	/// </summary>
	PropertyPrivate,

	/// <summary>
	/// Represents an internal property.
	/// </summary>
	PropertyInternal,

	/// <summary>
	/// Represents a protected property.
	/// </summary>
	PropertyProtected,

	/// <summary>
	/// Represents a public property.
	/// </summary>
	PropertyPublic,

	/// <summary>
	/// Represents an internal module.
	/// </summary>
	StandardModuleInternal,

	/// <summary>
	/// Represents a public module.
	/// </summary>
	StandardModulePublic,

	/// <summary>
	/// Represents a private structure.
	/// </summary>
	StructurePrivate,

	/// <summary>
	/// Represents an internal structure.
	/// </summary>
	StructureInternal,

	/// <summary>
	/// Represents a protected structure.
	/// </summary>
	StructureProtected,

	/// <summary>
	/// Represents a public structure.
	/// </summary>
	StructurePublic,

	/// <summary>
	/// Represents an XML attribute.
	/// </summary>
	XmlAttribute,

	/// <summary>
	/// Represents an XML CData section.
	/// </summary>
	XmlCDataSection,

	/// <summary>
	/// Represents an XML comment.
	/// </summary>
	XmlComment,

	/// <summary>
	/// Represents an XML declaration.
	/// </summary>
	XmlDeclaration,

	/// <summary>
	/// Represents an XML processing instruction.
	/// </summary>
	XmlProcessingInstruction,

	/// <summary>
	/// Represents an XML tag.
	/// </summary>
	XmlTag,

	/// <summary>
	/// Represents an warning.
	/// </summary>
	Warning,
}
