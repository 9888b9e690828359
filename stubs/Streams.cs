// Stand-in for the Microsoft C++ library's (VS2010) stream members that Module1 calls, on the
// layouts of msvcp100.c: an input string stream (istream 0, stringbuf 16, basic_ios 88), a string
// stream (iostream 0, stringbuf 24, basic_ios 96), an output string stream (ostream 0, stringbuf
// 8, basic_ios 80) and an output file stream (ostream 0, filebuf 4, basic_ios 96). A stream
// finds its basic_ios through the vbtable its first word points at.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The vtable word of a file buffer, which msvcp100.c's overflow reads.
	/// </summary>
	internal const int FilebufVtable = 1;

	unsafe internal static int* ofstreamVbtable;

	unsafe internal static std.locale.facet* codecvtFacet;

	/// <summary>
	/// The destructors of the three string streams, given their basic_ios: each frees its
	/// buffer's text.
	/// </summary>
	unsafe internal static void StringStreamDestroy(std.basic_istringstream_char* h)
	{
		StringbufTidy((std.basic_stringbuf_char*)((nint)h - 88 + 16));
	}

	unsafe internal static void StringStreamDestroy(std.basic_stringstream_char* h)
	{
		StringbufTidy((std.basic_stringbuf_char*)((nint)h - 96 + 24));
	}

	unsafe internal static void StringStreamDestroy(std.basic_ostringstream_char* h)
	{
		StringbufTidy((std.basic_stringbuf_char*)((nint)h - 80 + 8));
	}

	/// <summary>
	/// stringbuf::_Init: a copy of the text becomes the get area unless the state says _Noread (4),
	/// and the put area unless it says _Constant (2), at its end with _Append (8) or _Atend (16).
	/// The copy is the buffer's own (_Allocated, 1).
	/// </summary>
	unsafe internal static void StringbufInit(std.basic_stringbuf_char* h, sbyte* text, uint count, int state)
	{
		*(int*)((nint)h + 60) = 0;
		*(int*)((nint)h + 64) = state;
		if (count != 0U && (state & 6) != 6)
		{
			sbyte* buffer = (sbyte*)@new(count);
			if (buffer == null)
			{
				throw new System.OutOfMemoryException();
			}
			memmove(buffer, text, count);
			*(int*)((nint)h + 60) = (int)(buffer + count);
			if ((state & 4) == 0)
			{
				StreambufSetg((std.an*)h, buffer, buffer, buffer + count);
			}
			if ((state & 2) == 0)
			{
				StreambufSetp((std.an*)h, buffer, (state & 24) != 0 ? buffer + count : buffer, buffer + count);
				if (StreambufGptr((std.an*)h) == null)
				{
					StreambufSetg((std.an*)h, buffer, null, buffer);
				}
			}
			*(int*)((nint)h + 64) = state | 1;
		}
	}

	/// <summary>
	/// filebuf::_Endwrite. Only codecvt&lt;char, char, int&gt; is made here, and it has no shift
	/// state to end, so there is never anything to write.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool FilebufEndWrite(std.basic_filebuf_char* h)
	{
		return true;
	}

	/// <summary>
	/// use_facet&lt;codecvt&lt;char, char, int&gt;&gt;: made once, under the locale lock, and
	/// registered for deletion at the end.
	/// </summary>
	unsafe internal static std.codecvt_char* UseCodecvtFacet(std.locale* locale)
	{
		LockitEnter(0);
		try
		{
			if (codecvtFacet == null)
			{
				std.locale.facet* created = null;
				CodecvtCharGetCat(&created, locale);
				RegisterFacet(created);
				FacetIncref(created);
				codecvtFacet = created;
			}
			return (std.codecvt_char*)codecvtFacet;
		}
		finally
		{
			LockitLeave(0);
		}
	}

	/// <summary>
	/// operator&gt;&gt;(istream&amp;, char&amp;): the next character after white space.
	/// </summary>
	unsafe internal static std.ah* IstreamExtract(std.ah* stream, sbyte* ch)
	{
		std.ao* ios = (std.ao*)((nint)stream + *(int*)(*(int*)stream + 4));
		int state = 0;
		if (IstreamIpfx(stream, false))
		{
			std.an* buffer = IosRdbuf(ios);
			if (StreambufGptr(buffer) == null || StreambufGptr(buffer) == StreambufEgptr(buffer))
			{
				state = 3;
			}
			else
			{
				*ch = *StreambufGnext(buffer);
			}
		}
		IosSetState(ios, state, false);
		return stream;
	}

	/// <summary>
	/// The output file stream's constructor; mostDerived constructs the virtual base too. The
	/// file buffer starts closed, with no locale object.
	/// </summary>
	unsafe internal static std.basic_ofstream_char* OfstreamConstruct(std.basic_ofstream_char* h, int mostDerived)
	{
		std.basic_filebuf_char* buffer = (std.basic_filebuf_char*)((nint)h + 4);
		nint ios = (nint)h + 96;
		if (mostDerived != 0)
		{
			if (ofstreamVbtable == null)
			{
				int* vbtable = (int*)@new(8U);
				vbtable[0] = 0;
				vbtable[1] = 96;
				ofstreamVbtable = vbtable;
			}
			*(int*)h = (int)ofstreamVbtable;
			for (int offset = 0; offset < 72; offset += 4)
			{
				*(int*)(ios + offset) = 0;
			}
			*(int*)(ios + 16) = 0x201;
			*(long*)(ios + 24) = 6L;
			*(sbyte*)(ios + 64) = 32;
		}
		*(int*)buffer = FilebufVtable;
		*(int*)((nint)buffer + 56) = 0;
		FilebufInit(buffer, null, std.basic_filebuf_char._Initfl._Newfl);
		*(int*)(ios + 56) = (int)buffer;
		return h;
	}

	/// <summary>
	/// open(name, mode, protection): the file buffer opens the file for output unless it has one
	/// open already; a stream that cannot open it is failed.
	/// </summary>
	unsafe internal static void OfstreamOpen(std.basic_ofstream_char* h, std.basic_string_wchar* name, int mode, int protection)
	{
		std.basic_filebuf_char* buffer = (std.basic_filebuf_char*)((nint)h + 4);
		_iobuf* file = null;
		if (*(int*)((nint)buffer + 84) == 0)
		{
			file = OpenFileWide(WideStringData(name), mode | 2, protection);
		}
		if (file == null)
		{
			IosSetState((std.ao*)((nint)h + 96), 2, false);
			return;
		}
		FilebufInit(buffer, file, std.basic_filebuf_char._Initfl._Openfl);
		FilebufInitCodecvt(buffer, (std.locale*)((nint)buffer + 56));
	}
}
