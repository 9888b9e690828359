/*
 * Helpers that build library strings from .NET strings and read strings, counts, ordered map keys
 * and map values back out of library objects by fixed byte offsets. Test parallelization is off
 * for the whole assembly, so tests that change Module1's shared static state run one at a time.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds test input in the library's memory, from Module1.@new, and reads results back.
/// </summary>
internal static unsafe class Native
{
	internal static std.basic_string_char* Text(string value)
	{
		sbyte* bytes = stackalloc sbyte[value.Length + 1];
		for (int i = 0; i < value.Length; i++)
		{
			// The cast keeps only the low byte, so a character above 127 wraps negative: 'é' (233)
			// becomes -23.
			bytes[i] = (sbyte)value[i];
		}
		bytes[value.Length] = 0;
		return Module1.StringConstruct((std.basic_string_char*)Module1.@new(28U), bytes);
	}

	internal static string Read(void* text)
	{
		// The length is taken from the int at offset 16 of the string object, not from a
		// terminator.
		return new string(Module1.StringData(text, 1), 0, *(int*)((nint)text + 16));
	}

	internal static std.basic_string_wchar* WideText(string value)
	{
		std.basic_string_wchar* text = (std.basic_string_wchar*)Module1.@new(28U);
		*(int*)((nint)text + 20) = 7;
		Module1.WideStringEos(text, 0U);
		// Room for every character is reserved before they are filled one at a time, then the end
		// is set at the full length.
		Module1.WideStringReserve(text, (uint)value.Length);
		for (int i = 0; i < value.Length; i++)
		{
			Module1.WideStringFill(text, (uint)i, 1U, value[i]);
		}
		Module1.WideStringEos(text, (uint)value.Length);
		return text;
	}

	internal static string ReadWide(std.basic_string_wchar* text)
	{
		return new string((char*)Module1.WideStringData(text), 0, *(int*)((nint)text + 16));
	}

	internal static uint Count(void* map)
	{
		return *(uint*)((nint)map + 8);
	}

	/// <summary>
	/// A map's keys in order, checked against the head's leftmost and rightmost links on the way.
	/// </summary>
	internal static List<uint> Keys(void* map, int nilOffset)
	{
		List<uint> keys = new List<uint>();
		// Pointers are read as 32-bit ints throughout, so these helpers assume a 32-bit process.
		int head = *(int*)((nint)map + 4);
		Walk(*(int*)((nint)head + 4), nilOffset, keys);
		// On an empty map both of the head's links must point back at the head itself.
		Assert.Equal(keys.Count == 0 ? head : (int)First(map, nilOffset, 0), *(int*)head);
		Assert.Equal(keys.Count == 0 ? head : (int)First(map, nilOffset, 8), *(int*)((nint)head + 8));
		return keys;
	}

	private static nint First(void* map, int nilOffset, int side)
	{
		nint node = *(int*)(*(int*)((nint)map + 4) + 4);
		// Follows the chosen link (0 for left, 8 for right) until the next node has a nonzero byte
		// at nilOffset.
		while (*(sbyte*)(*(int*)(node + side) + nilOffset) == 0)
		{
			node = *(int*)(node + side);
		}
		return node;
	}

	private static void Walk(nint node, int nilOffset, List<uint> keys)
	{
		// A nonzero byte at nilOffset ends a branch. Visiting the left link at 0, then the key at
		// 12, then the right link at 8 yields the keys in ascending order.
		if (*(sbyte*)(node + nilOffset) == 0)
		{
			Walk(*(int*)node, nilOffset, keys);
			keys.Add(*(uint*)(node + 12));
			Walk(*(int*)(node + 8), nilOffset, keys);
		}
	}

	/// <summary>
	/// The value of the node with this key.
	/// </summary>
	internal static void* Find(void* map, uint key, int nilOffset)
	{
		// The node's value starts 16 bytes after the node.
		return (void*)((nint)Module1.TreeFind(map, key, nilOffset) + 16);
	}
}
