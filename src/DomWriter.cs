internal partial class Module1
{
	/// <summary>
	/// Writes a node and its subtree as XML into the writer's stream. An element is written with
	/// its attributes, and closed at once when it has no children; a document writes its children.
	/// Text, entity, CDATA, processing instruction and comment nodes go to their own overloads.
	/// </summary>
	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.Node* node)
	{
		switch (*(int*)node)
		{
			case 1:
				DomWriterWriteAscii(h, "<");
				StreamWriteText((std.al*)h, StringData((void*)((nint)node + 56), 1));
				for (int attribute = *(int*)((nint)node + 20); attribute != 0; attribute = *(int*)((nint)attribute + 16))
				{
					DomWriterWriteAscii(h, " ");
					StreamWriteText((std.al*)h, StringData((void*)((nint)attribute + 56), 1));
					DomWriterWriteAscii(h, "=\"");
					DomWriterWriteEscaped(h, AttrValue((Poco.XML.Attr*)attribute));
					DomWriterWriteAscii(h, "\"");
				}
				if (*(int*)((nint)node + 8) == 0)
				{
					DomWriterWriteAscii(h, "/>");
					break;
				}
				DomWriterWriteAscii(h, ">");
				DomWriterWriteChildren(h, node);
				DomWriterWriteAscii(h, "</");
				StreamWriteText((std.al*)h, StringData((void*)((nint)node + 56), 1));
				DomWriterWriteAscii(h, ">");
				break;
			case 3:
				DomWriterWrite(h, (Poco.XML.Text*)node);
				break;
			case 4:
				DomWriterWrite(h, (Poco.XML.CDATASection*)node);
				break;
			case 6:
				DomWriterWrite(h, (Poco.XML.Entity*)node);
				break;
			case 7:
				DomWriterWrite(h, (Poco.XML.ProcessingInstruction*)node);
				break;
			case 8:
				DomWriterWrite(h, (Poco.XML.Comment*)node);
				break;
			case 9:
				DomWriterWriteChildren(h, node);
				break;
		}
	}

	unsafe internal static void DomWriterWriteChildren(GPRConfiguration.DOMWriter* h, Poco.XML.Node* node)
	{
		for (int child = *(int*)((nint)node + 8); child != 0; child = *(int*)((nint)child + 16))
		{
			DomWriterWrite(h, (Poco.XML.Node*)child);
		}
	}

	unsafe internal static void DomWriterWriteAscii(GPRConfiguration.DOMWriter* h, string text)
	{
		sbyte* bytes = stackalloc sbyte[text.Length + 1];
		for (int i = 0; i < text.Length; i++)
		{
			bytes[i] = (sbyte)text[i];
		}
		bytes[text.Length] = 0;
		StreamWriteText((std.al*)h, bytes);
	}

	/// <summary>
	/// An attribute value with &amp;, &lt;, &gt; and the quote written as entities.
	/// </summary>
	unsafe internal static void DomWriterWriteEscaped(GPRConfiguration.DOMWriter* h, std.basic_string_char* value)
	{
		sbyte* data = StringData(value, 1);
		for (int i = 0; i < *(int*)((nint)value + 16); i++)
		{
			char ch = (char)(byte)data[i];
			DomWriterWriteAscii(h, ch == '&' ? "&amp;" : ch == '<' ? "&lt;" : ch == '>' ? "&gt;" : ch == '"' ? "&quot;" : ch.ToString());
		}
	}
}
