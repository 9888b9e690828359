// Stand-in for the Microsoft C++ library's (VS2010) basic_string<char> and basic_string<wchar_t>
// members that Module1 calls: buffer or heap pointer at 0, size 16, capacity 20; the text is
// inline while the capacity is below 16 narrow characters or 8 wide ones.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// std::length_error and std::out_of_range, as a C++ exception reaches managed code.
	/// </summary>
	internal static void RaiseLengthError(string message)
	{
		throw new SEHException(message);
	}

	internal static void RaiseOutOfRange(string message)
	{
		throw new SEHException(message);
	}

	/// <summary>
	/// basic_string(): empty and inline.
	/// </summary>
	unsafe internal static void StringConstructEmpty(std.basic_string_char* h)
	{
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	/// <summary>
	/// A character of charSize bytes: the data pointer by the inline rule.
	/// </summary>
	unsafe internal static sbyte* StringData(void* h, int charSize)
	{
		if ((uint)(*(int*)((nint)h + 20)) >= 16U / (uint)charSize)
		{
			return (sbyte*)*(int*)h;
		}
		return (sbyte*)h;
	}

	unsafe internal static void StringEos(void* h, uint size, int charSize)
	{
		*(int*)((nint)h + 16) = (int)size;
		sbyte* end = StringData(h, charSize) + size * charSize;
		for (int i = 0; i < charSize; i++)
		{
			end[i] = 0;
		}
	}

	/// <summary>
	/// _Grow: makes room for newSize characters, keeping the text; with trim, a short string goes
	/// back inline. False when newSize is 0.
	/// </summary>
	unsafe internal static bool StringGrow(void* h, uint newSize, bool trim, int charSize)
	{
		uint maxSize = charSize == 1 ? 4294967294U : 2147483646U;
		uint inlineCapacity = 16U / (uint)charSize - 1U;
		uint capacity = (uint)(*(int*)((nint)h + 20));
		uint size = (uint)(*(int*)((nint)h + 16));
		if (maxSize < newSize)
		{
			RaiseLengthError("string too long");
		}
		if (capacity < newSize)
		{
			// _Copy: the capacity rounds up to the allocation mask (15 narrow, 7 wide), or grows
			// by half when that is more.
			uint newCapacity = newSize | inlineCapacity;
			if (maxSize < newCapacity)
			{
				newCapacity = newSize;
			}
			else if (capacity / 2U <= newCapacity / 3U)
			{
			}
			else if (capacity <= maxSize - capacity / 2U)
			{
				newCapacity = capacity + capacity / 2U;
			}
			else
			{
				newCapacity = maxSize;
			}
			sbyte* data = (sbyte*)@new((newCapacity + 1U) * (uint)charSize);
			if (data == null)
			{
				throw new System.OutOfMemoryException();
			}
			memmove(data, StringData(h, charSize), size * (uint)charSize);
			if (capacity > inlineCapacity)
			{
				delete((void*)*(int*)h);
			}
			*(int*)h = (int)data;
			*(int*)((nint)h + 20) = (int)newCapacity;
			StringEos(h, size, charSize);
		}
		else if (trim && newSize <= inlineCapacity)
		{
			// _Tidy: a heap string moves back inline, keeping at most newSize characters.
			uint kept = newSize < size ? newSize : size;
			if (capacity > inlineCapacity)
			{
				sbyte* data = (sbyte*)*(int*)h;
				memmove(h, data, kept * (uint)charSize);
				delete((void*)data);
			}
			*(int*)((nint)h + 20) = (int)inlineCapacity;
			StringEos(h, kept, charSize);
		}
		else if (newSize == 0U)
		{
			StringEos(h, 0U, charSize);
		}
		return newSize > 0U;
	}

	/// <summary>
	/// assign(right, position, count), for both widths; a string assigned a part of itself keeps
	/// just that part.
	/// </summary>
	unsafe internal static void* StringAssignPart(void* h, void* right, uint position, uint count, int charSize)
	{
		uint rightSize = (uint)(*(int*)((nint)right + 16));
		if (rightSize < position)
		{
			RaiseOutOfRange("invalid string position");
		}
		uint length = rightSize - position;
		if (count < length)
		{
			length = count;
		}
		if (h == right)
		{
			sbyte* data = StringData(h, charSize);
			memmove(data, data + position * charSize, length * (uint)charSize);
			StringEos(h, length, charSize);
		}
		else if (StringGrow(h, length, false, charSize))
		{
			memmove(StringData(h, charSize), StringData(right, charSize) + position * charSize, length * (uint)charSize);
			StringEos(h, length, charSize);
		}
		return h;
	}

	unsafe internal static std.basic_string_char* StringAssign(std.basic_string_char* h, std.basic_string_char* right, uint position, uint count)
	{
		return (std.basic_string_char*)StringAssignPart(h, right, position, count, 1);
	}

	unsafe internal static std.basic_string_char* StringAssign(std.basic_string_char* h, sbyte* text, uint count)
	{
		if (StringInside(h, text))
		{
			return StringAssign(h, h, (uint)(text - StringData(h, 1)), count);
		}
		if (StringGrow(h, count, false, 1))
		{
			memmove(StringData(h, 1), text, count);
			StringEos(h, count, 1);
		}
		return h;
	}

	unsafe internal static std.basic_string_wchar* WideStringAssign(std.basic_string_wchar* h, std.basic_string_wchar* right, uint position, uint count)
	{
		return (std.basic_string_wchar*)StringAssignPart(h, right, position, count, 2);
	}

	unsafe internal static ushort* WideStringData(std.basic_string_wchar* h)
	{
		return (ushort*)StringData(h, 2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool WideStringGrow(std.basic_string_wchar* h, uint newSize, [MarshalAs(UnmanagedType.U1)] bool trim)
	{
		return StringGrow(h, newSize, trim, 2);
	}

	/// <summary>
	/// compare(position, length, text, count): the common part first, then the shorter is less.
	/// </summary>
	unsafe internal static int StringCompare(std.basic_string_char* h, uint position, uint length, sbyte* text, uint count)
	{
		uint size = (uint)(*(int*)((nint)h + 16));
		if (size < position)
		{
			RaiseOutOfRange("invalid string position");
		}
		if (size - position < length)
		{
			length = size - position;
		}
		int result = CompareChars(StringData(h, 1) + position, text, length < count ? length : count);
		if (result != 0)
		{
			return result;
		}
		return length < count ? -1 : length == count ? 0 : 1;
	}

	/// <summary>
	/// Constructs a copy of a 32-byte string element at dest: the string, then the 4 bytes that
	/// follow it.
	/// </summary>
	unsafe internal static void ConstructAt(std.fg* allocator, std.ew* dest, std.ew* source)
	{
		if (dest != null)
		{
			StringConstructEmpty((std.basic_string_char*)dest);
			StringAssign((std.basic_string_char*)dest, (std.basic_string_char*)source, 0U, uint.MaxValue);
			*(int*)((nint)dest + 28) = *(int*)((nint)source + 28);
		}
	}
}
