// Stand-in for the Poco C++ libraries' types that Module1 names. The DOM members that run
// (DocumentConstruct, DocumentCreateElement, ElementSetAttribute and the tree walk) are in
// poco.c; the configuration reader's types are named only.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Node::appendChild, which Module1's callers use to build the tree it writes.
	/// </summary>
	[DllImport("PocoXML.dll", EntryPoint = "NodeAppendChild", CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe Poco.XML.Node* NodeAppendChild(Poco.XML.Node* p0, Poco.XML.Node* p1);
}

namespace Poco
{
	/// <summary>
	/// vtable 0, then the message string at 12.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct Exception
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct NotFoundException
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct SyntaxException
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct NullPointerException
	{
	}

	// AutoPtr: one pointer.
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AutoPtr_Node
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AutoPtr_XMLConfiguration
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AutoPtr_Document
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AutoPtr_Element
	{
	}
}

namespace Poco.Util
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AbstractConfiguration
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct XMLConfiguration
	{
	}
}

namespace Poco.XML
{
	/// <summary>
	/// Every DOM node of poco.c: node type 0, parent 4, first child 8, last child 12, next sibling
	/// 16, first attribute 20, owner document 24, value string 28 (an Attr's value), name string 56.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Node
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Document
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Element
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Attr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Text
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct CDATASection
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Comment
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct ProcessingInstruction
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 84)]
	internal struct Entity
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct DOMParser
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct InputSource
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct NamePool
	{
	}
}
