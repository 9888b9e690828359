/*
 * Tests the stream and XML plumbing: file buffers over opened files, putback, an input string
 * stream reading numbers, and the DOM writer producing a file. Objects are laid out by hand in
 * blocks from Module1.@new, with vtables and fields written at fixed offsets, then driven through
 * Module1 calls. Temporary files are deleted at the end of each test that makes one.
 */
using System.IO;
using Xunit;

public unsafe class StreamTests
{
	private static _iobuf* Open(string path, int mode)
	{
		// The path is pinned so its UTF-16 characters can be passed as the wide file name.
		fixed (char* name = path)
		{
			return Module1.OpenFileWide((ushort*)name, mode, 64);
		}
	}

	private static std.basic_filebuf_char* FileBuffer()
	{
		std.basic_filebuf_char* buffer = (std.basic_filebuf_char*)Module1.@new(88U);
		*(int*)buffer = Module1.FilebufVtable;
		Module1.FilebufInit(buffer, null, std.basic_filebuf_char._Initfl._Newfl);
		return buffer;
	}

	/// <summary>
	/// An input string stream as the library lays it out: its vbtable, an empty input-only string
	/// buffer at 16 and its basic_ios at 88, skipping white space.
	/// </summary>
	private static std.basic_istringstream_char* InputStringStream()
	{
		std.basic_istringstream_char* stream = (std.basic_istringstream_char*)Module1.@new(160U);
		// Zeroes all 160 bytes so that every field not set below starts at 0.
		for (int offset = 0; offset < 160; offset += 4)
		{
			*(int*)((nint)stream + offset) = 0;
		}
		int* vbtable = (int*)Module1.@new(8U);
		vbtable[0] = 0;
		vbtable[1] = 88;
		*(int*)stream = (int)vbtable;
		Module1.StreambufInit((std.an*)((nint)stream + 16));
		*(int*)((nint)stream + 16 + 64) = 2;
		*(int*)((nint)stream + 88 + 16) = 0x201;
		*(int*)((nint)stream + 88 + 56) = (int)((nint)stream + 16);
		return stream;
	}

	[Fact]
	public void AFileBufferFollowsItsFileUntilClosed()
	{
		string path = Path.GetTempFileName();
		_iobuf* file = Open(path, 2);
		std.basic_filebuf_char* buffer = FileBuffer();
		Module1.FilebufInit(buffer, file, std.basic_filebuf_char._Initfl._Openfl);
		*(int*)((nint)file + 8) = (int)Module1.@new(4U);
		// With the FILE's int at offset 8 set, eback of the file buffer must equal it. The int is
		// cleared again before the close.
		Assert.True(Module1.StreambufEback((std.an*)buffer) == (sbyte*)*(int*)((nint)file + 8));
		*(int*)((nint)file + 8) = 0;
		Module1.FilebufInitCodecvt(buffer, null);
		// Given no locale, the int at offset 68 stays 0.
		Assert.Equal(0, *(int*)((nint)buffer + 68));
		Assert.True(Module1.UseCodecvtFacet(null) == Module1.UseCodecvtFacet(null));
		Assert.True(Module1.FilebufSetbuf(buffer, null, 0L) == (std.an*)buffer);
		Module1.FilebufLock(buffer);
		Module1.FilebufUnlock(buffer);
		// The first close returns the buffer and clears offset 84. A second close, and setbuf
		// after it, return null.
		Assert.True(Module1.FilebufClose(buffer) == buffer);
		Assert.Equal(0, *(int*)((nint)buffer + 84));
		Assert.True(Module1.FilebufClose(buffer) == null);
		Assert.True(Module1.FilebufSetbuf(buffer, null, 0L) == null);
		File.Delete(path);
	}

	[Fact]
	public void PutbackStepsBackThenUngetsThenUsesItsOwnByte()
	{
		std.basic_filebuf_char* buffer = FileBuffer();
		sbyte* text = (sbyte*)Module1.@new(3U);
		text[0] = (sbyte)'a';
		text[1] = (sbyte)'b';
		Module1.StreambufSetg((std.an*)buffer, text, text + 2, text + 3);
		// gptr starts at text+2. 'b' matches text[1], so gptr steps back to text+1. Eof (-1) steps
		// back again to text and returns 0. With nothing left before gptr and no file, 'z' fails
		// with -1.
		Assert.Equal('b', Module1.FilebufPutback(buffer, 'b'));
		Assert.Equal(0, Module1.FilebufPutback(buffer, -1));
		Assert.True(Module1.StreambufGptr((std.an*)buffer) == text);
		Assert.Equal(-1, Module1.FilebufPutback(buffer, 'z'));

		string path = Path.GetTempFileName();
		Module1.FilebufInit(buffer, Open(path, 1), std.basic_filebuf_char._Initfl._Openfl);
		// With a file open and nothing before gptr, 'x' is ungot, and gptr then points at an 'x'
		// outside the buffer's own storage.
		Assert.Equal('x', Module1.FilebufPutback(buffer, 'x'));
		sbyte* fileBuffer = Module1.StreambufGptr((std.an*)buffer);
		Assert.Equal((sbyte)'x', *fileBuffer);
		Assert.Equal('y', Module1.FilebufPutback(buffer, 'y'));
		// 'y' lands in the buffer's own byte at offset 72. A third character, 'z', then has no
		// room left and fails.
		Assert.True(Module1.StreambufGptr((std.an*)buffer) == (sbyte*)((nint)buffer + 72));
		Assert.Equal(-1, Module1.FilebufPutback(buffer, 'z'));
		// ResetBack restores the get area from before the byte at 72 was used: eback at the ungot
		// 'x' and gptr one past it.
		Module1.FilebufResetBack(buffer);
		Assert.True(Module1.StreambufEback((std.an*)buffer) == fileBuffer);
		Assert.True(Module1.StreambufGptr((std.an*)buffer) == fileBuffer + 1);
		Module1.FilebufClose(buffer);
		File.Delete(path);
	}

	[Fact]
	public void AStringStreamReadsNumbersAndSeparators()
	{
		std.basic_istringstream_char* stream = InputStringStream();
		Module1.StringStreamSetString(stream, Native.Text("12,34"));
		// third starts at 7, so a failed read that leaves it untouched can be seen.
		int first, second, third = 7;
		sbyte separator;
		Module1.ReadInt((std.ah*)stream, &first);
		Module1.ReadChar((std.ah*)stream, &separator);
		Module1.ReadInt((std.ah*)stream, &second);
		Assert.Equal(new[] { 12, ',', 34 }, new[] { first, separator, second });
		Assert.Equal(1, *(int*)((nint)stream + 88 + 8));
		Module1.ReadInt((std.ah*)stream, &third);
		Assert.Equal(7, third);
		// The failed third read adds 2 to the state, taking it from 1 to 3.
		Assert.Equal(3, *(int*)((nint)stream + 88 + 8));

		sbyte* text = Module1.StreambufEback((std.an*)((nint)stream + 16));
		Module1.DestroyStream(stream);
		// The next 5-byte allocation getting the same address shows that DestroyStream freed the
		// text.
		Assert.True(text == Module1.@new(5U));
	}

	[Fact]
	public void TheDomWriterWritesElementsWithAttributesAndChildren()
	{
		Poco.XML.Document* document = Module1.DocumentConstruct((Poco.XML.Document*)Module1.@new(84U), null);
		Poco.XML.Element* configuration = Module1.DocumentCreateElement(document, Native.Text("configuration"));
		Module1.ElementSetAttribute(configuration, Native.Text("name"), Native.Text("north"));
		// Setting name again replaces "north". The writer escapes <, & and the quotes in the
		// value.
		Module1.ElementSetAttribute(configuration, Native.Text("name"), Native.Text("a<b & \"c\""));
		Poco.XML.Element* dad = Module1.DocumentCreateElement(document, Native.Text("dad"));
		Module1.ElementSetAttribute(dad, Native.Text("id"), Native.Text("1"));
		Module1.ElementSetAttribute(dad, Native.Text("port"), Native.Text("23000"));
		// A raw 84-byte node, first int 3 and the rest 0, is appended as a third child; the
		// expected output shows nothing for it.
		int* text = (int*)Module1.@new(84U);
		for (int i = 0; i < 21; i++)
		{
			text[i] = i == 0 ? 3 : 0;
		}
		Module1.NodeAppendChild((Poco.XML.Node*)document, (Poco.XML.Node*)configuration);
		Module1.NodeAppendChild((Poco.XML.Node*)configuration, (Poco.XML.Node*)dad);
		Module1.NodeAppendChild((Poco.XML.Node*)configuration, (Poco.XML.Node*)text);

		string path = Path.GetTempFileName();
		GPRConfiguration.DOMWriter* writer = Module1.DomWriterConstruct((GPRConfiguration.DOMWriter*)Module1.@new(168U));
		Module1.DomWriterWriteNode(writer, Native.WideText(path), (Poco.XML.Node*)document);
		// Closing the writer's file buffer at offset 4 flushes the file before it is read back.
		Module1.FilebufClose((std.basic_filebuf_char*)((nint)writer + 4));
		Assert.Equal("<configuration name=\"a&lt;b &amp; &quot;c&quot;\"><dad id=\"1\" port=\"23000\"/></configuration>", File.ReadAllText(path));
		File.Delete(path);

		string missing = Path.Combine(Path.GetTempPath(), "no-such-folder", "out.xml");
		writer = Module1.DomWriterConstruct((GPRConfiguration.DOMWriter*)Module1.@new(168U));
		Module1.DomWriterWriteNode(writer, Native.WideText(missing), (Poco.XML.Node*)document);
		// The folder does not exist, so the open fails: bit 2 of the state at 96+8 is set and no
		// file is made.
		Assert.Equal(2, *(int*)((nint)writer + 96 + 8) & 2);
		Assert.False(File.Exists(missing));
	}
}
