// Stand-in for the Microsoft C++ library's (VS2010) map members that Module1 calls. A map is 16
// bytes with its head node at 4 and its size at 8; a node has left 0, parent 4, right 8, the value
// at 12 (key first), then a colour byte and an is-nil byte. The head node is nil, its parent the
// root, its left the leftmost node and its right the rightmost. The trees here stay unbalanced.
internal partial class Module1
{
	unsafe internal static nint TreeHead(void* map)
	{
		return *(int*)((nint)map + 4);
	}

	unsafe internal static bool TreeIsNil(nint node, int nilOffset)
	{
		return *(sbyte*)(node + nilOffset) != 0;
	}

	/// <summary>
	/// The empty map: a head node that points at itself.
	/// </summary>
	unsafe internal static void TreeConstruct(void* map, uint nodeSize)
	{
		nint head = (nint)@new(nodeSize);
		if (head == 0)
		{
			throw new System.OutOfMemoryException();
		}
		TreeResetHead(head);
		*(sbyte*)(head + nodeSize - 4) = 1;
		*(sbyte*)(head + nodeSize - 3) = 1;
		*(int*)((nint)map + 4) = (int)head;
		*(int*)((nint)map + 8) = 0;
	}

	unsafe internal static void TreeResetHead(nint head)
	{
		*(int*)head = (int)head;
		*(int*)(head + 4) = (int)head;
		*(int*)(head + 8) = (int)head;
	}

	/// <summary>
	/// The node with this key, or null.
	/// </summary>
	unsafe internal static void* TreeFind(void* map, uint key, int nilOffset)
	{
		nint node = *(int*)(TreeHead(map) + 4);
		while (!TreeIsNil(node, nilOffset))
		{
			uint nodeKey = *(uint*)(node + 12);
			if (key == nodeKey)
			{
				return (void*)node;
			}
			node = *(int*)(node + (key < nodeKey ? 0 : 8));
		}
		return null;
	}

	/// <summary>
	/// Links a new node for the key and returns it with its value still to construct; null when the
	/// key is there already.
	/// </summary>
	unsafe internal static void* TreeInsertNode(void* map, uint key, uint nodeSize)
	{
		int nilOffset = (int)nodeSize - 3;
		nint head = TreeHead(map);
		nint parent = head;
		nint node = *(int*)(head + 4);
		while (!TreeIsNil(node, nilOffset))
		{
			uint nodeKey = *(uint*)(node + 12);
			if (key == nodeKey)
			{
				return null;
			}
			parent = node;
			node = *(int*)(node + (key < nodeKey ? 0 : 8));
		}
		nint added = (nint)@new(nodeSize);
		if (added == 0)
		{
			throw new System.OutOfMemoryException();
		}
		*(int*)added = (int)head;
		*(int*)(added + 4) = (int)parent;
		*(int*)(added + 8) = (int)head;
		*(uint*)(added + 12) = key;
		*(sbyte*)(added + nilOffset - 1) = 0;
		*(sbyte*)(added + nilOffset) = 0;
		if (parent == head)
		{
			TreeResetHead(head);
			*(int*)(head + 4) = (int)added;
		}
		else if (key < *(uint*)(parent + 12))
		{
			*(int*)parent = (int)added;
		}
		else
		{
			*(int*)(parent + 8) = (int)added;
		}
		TreeSetEnds(head, nilOffset);
		*(int*)((nint)map + 8) = *(int*)((nint)map + 8) + 1;
		return (void*)added;
	}

	/// <summary>
	/// Points the head's left and right links at the leftmost and rightmost nodes.
	/// </summary>
	unsafe internal static void TreeSetEnds(nint head, int nilOffset)
	{
		nint root = *(int*)(head + 4);
		if (TreeIsNil(root, nilOffset))
		{
			TreeResetHead(head);
			return;
		}
		nint node = root;
		while (!TreeIsNil(*(int*)node, nilOffset))
		{
			node = *(int*)node;
		}
		*(int*)head = (int)node;
		for (node = root; !TreeIsNil(*(int*)(node + 8), nilOffset); node = *(int*)(node + 8))
		{
		}
		*(int*)(head + 8) = (int)node;
	}

	/// <summary>
	/// Puts replacement where node hangs from its parent.
	/// </summary>
	unsafe internal static void TreeReplace(nint head, nint node, nint replacement, int nilOffset)
	{
		nint parent = *(int*)(node + 4);
		if (parent == head)
		{
			*(int*)(head + 4) = (int)replacement;
		}
		else if (*(int*)parent == (int)node)
		{
			*(int*)parent = (int)replacement;
		}
		else
		{
			*(int*)(parent + 8) = (int)replacement;
		}
		if (!TreeIsNil(replacement, nilOffset))
		{
			*(int*)(replacement + 4) = (int)parent;
		}
	}

	/// <summary>
	/// Takes the node out of the tree; its value and memory stay the caller's.
	/// </summary>
	unsafe internal static void TreeUnlink(void* map, void* erased, int nilOffset)
	{
		nint head = TreeHead(map);
		nint node = (nint)erased;
		nint left = *(int*)node;
		nint right = *(int*)(node + 8);
		if (TreeIsNil(left, nilOffset))
		{
			TreeReplace(head, node, right, nilOffset);
		}
		else if (TreeIsNil(right, nilOffset))
		{
			TreeReplace(head, node, left, nilOffset);
		}
		else
		{
			nint successor = right;
			while (!TreeIsNil(*(int*)successor, nilOffset))
			{
				successor = *(int*)successor;
			}
			if (successor != right)
			{
				TreeReplace(head, successor, *(int*)(successor + 8), nilOffset);
				*(int*)(successor + 8) = (int)right;
				*(int*)(right + 4) = (int)successor;
			}
			TreeReplace(head, node, successor, nilOffset);
			*(int*)successor = (int)left;
			*(int*)(left + 4) = (int)successor;
		}
		TreeSetEnds(head, nilOffset);
		*(int*)((nint)map + 8) = *(int*)((nint)map + 8) - 1;
	}

	/// <summary>
	/// Copies a subtree node for node, with copyValue constructing each value; returns its root.
	/// </summary>
	unsafe internal static nint TreeCopyNodes(nint node, nint parent, nint head, uint nodeSize, delegate*<void*, void*, void> copyValue)
	{
		int nilOffset = (int)nodeSize - 3;
		if (TreeIsNil(node, nilOffset))
		{
			return head;
		}
		nint copy = (nint)@new(nodeSize);
		if (copy == 0)
		{
			throw new System.OutOfMemoryException();
		}
		copyValue((void*)(copy + 12), (void*)(node + 12));
		*(int*)(copy + 4) = (int)parent;
		*(sbyte*)(copy + nilOffset - 1) = *(sbyte*)(node + nilOffset - 1);
		*(sbyte*)(copy + nilOffset) = 0;
		*(int*)copy = (int)TreeCopyNodes(*(int*)node, copy, head, nodeSize, copyValue);
		*(int*)(copy + 8) = (int)TreeCopyNodes(*(int*)(node + 8), copy, head, nodeSize, copyValue);
		return copy;
	}

	/// <summary>
	/// Map assignment once the map is emptied: a node for node copy of right.
	/// </summary>
	unsafe internal static void TreeCopy(void* map, void* right, uint nodeSize, delegate*<void*, void*, void> copyValue)
	{
		nint head = TreeHead(map);
		TreeResetHead(head);
		*(int*)(head + 4) = (int)TreeCopyNodes(*(int*)(TreeHead(right) + 4), head, head, nodeSize, copyValue);
		TreeSetEnds(head, (int)nodeSize - 3);
		*(int*)((nint)map + 8) = *(int*)((nint)right + 8);
	}

	unsafe internal static void RtxPairCopy(void* dest, void* source)
	{
		memmove(dest, source, 28U);
	}

	unsafe internal static void DadPairCopy(void* dest, void* source)
	{
		ConstructAt((std.di*)null, (std.da*)dest, (std.da*)source);
	}

	unsafe internal static void AntennaPairCopy(void* dest, void* source)
	{
		ConstructAt((std.dj*)null, (std.dx*)dest, (std.dx*)source);
	}

	unsafe internal static void ChannelPairCopy(void* dest, void* source)
	{
		ConstructAt((std.dk*)null, (std.cz*)dest, (std.cz*)source);
	}

	unsafe internal static void ArrayPairCopy(void* dest, void* source)
	{
		ConstructAt((std.dl*)null, (std.dy*)dest, (std.dy*)source);
	}

	unsafe internal static std.map_uint_DAD* MapAssign(std.map_uint_DAD* h, std.map_uint_DAD* right)
	{
		if (h != right)
		{
			TreeEraseNodes((std._Tree_uint_DAD*)h, (std.db._Node*)*(int*)TreeRoot((std._Tree_uint_DAD*)h));
			TreeCopy(h, right, 88U, &DadPairCopy);
		}
		return h;
	}

	unsafe internal static std.map_uint_Antenna* MapAssign(std.map_uint_Antenna* h, std.map_uint_Antenna* right)
	{
		if (h != right)
		{
			TreeEraseNodes((std._Tree_uint_Antenna*)h, (std.dq._Node*)*(int*)TreeRoot((std._Tree_uint_Antenna*)h));
			TreeCopy(h, right, 116U, &AntennaPairCopy);
		}
		return h;
	}

	unsafe internal static std.map_uint_Channel* MapAssign(std.map_uint_Channel* h, std.map_uint_Channel* right)
	{
		if (h != right)
		{
			TreeEraseNodes((std._Tree_uint_Channel*)h, (std.de._Node*)*(int*)TreeRoot((std._Tree_uint_Channel*)h));
			TreeCopy(h, right, 72U, &ChannelPairCopy);
		}
		return h;
	}

	unsafe internal static std.map_uint_Array* MapAssign(std.map_uint_Array* h, std.map_uint_Array* right)
	{
		if (h != right)
		{
			TreeEraseNodes((std._Tree_uint_Array*)h, (std.du._Node*)*(int*)TreeRoot((std._Tree_uint_Array*)h));
			TreeCopy(h, right, 76U, &ArrayPairCopy);
		}
		return h;
	}

	unsafe internal static std.map_uint_RTX* MapAssign(std.map_uint_RTX* h, std.map_uint_RTX* right)
	{
		if (h != right)
		{
			TreeEraseNodes((std._Tree_uint_RTX*)h, (std.ba._Node*)*(int*)TreeRoot((std._Tree_uint_RTX*)h));
			TreeCopy(h, right, 44U, &RtxPairCopy);
		}
		return h;
	}

	unsafe internal static void TreeDestroy(std._Tree_uint_RTX* h)
	{
		TreeEraseNodes(h, (std.ba._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.bb*)h);
	}

	unsafe internal static void TreeDestroy(std._Tree_uint_DAD* h)
	{
		TreeEraseNodes(h, (std.db._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.dc*)h);
	}

	unsafe internal static void TreeDestroy(std._Tree_uint_Antenna* h)
	{
		TreeEraseNodes(h, (std.dq._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.dd*)h);
	}

	unsafe internal static void TreeDestroy(std._Tree_uint_Channel* h)
	{
		TreeEraseNodes(h, (std.de._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.df*)h);
	}

	unsafe internal static void TreeDestroy(std._Tree_uint_Array* h)
	{
		TreeEraseNodes(h, (std.du._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.dg*)h);
	}

	/// <summary>
	/// The string-keyed antenna map: each node's name and antenna are destroyed, then the node
	/// and at last the head are freed.
	/// </summary>
	unsafe internal static void TreeDestroy(std._Tree_string_Antenna* h)
	{
		NameChangeListEraseNodes((std.gy._Node*)*(int*)TreeRoot(h));
		FreeTreeHead((std.gx*)h);
	}

	unsafe internal static void NameChangeListEraseNodes(std.gy._Node* node)
	{
		while (*NodeIsNil(node) == 0)
		{
			NameChangeListEraseNodes((std.gy._Node*)*(int*)NodeRight(node));
			std.gy._Node* left = (std.gy._Node*)*(int*)NodeLeft(node);
			StringTidy(ValueString(NodeValue(node)));
			AntennaDestroy((GPRConfiguration.Antenna*)((nint)NodeValue(node) + 28));
			Deallocate((std.hb*)null, node, 1U);
			node = left;
		}
	}

	unsafe internal static void NameChangePairConstruct(std.gz* dest, std.gv* source)
	{
		StringConstructEmpty((std.basic_string_char*)dest);
		StringAssign((std.basic_string_char*)dest, (std.basic_string_char*)source, 0U, uint.MaxValue);
		AntennaConstruct((GPRConfiguration.Antenna*)((nint)dest + 28), (GPRConfiguration.Antenna*)((nint)source + 28));
	}

	// Iterators start on no node.
	unsafe internal static std.at* IteratorConstruct(std.at* h)
	{
		*(int*)h = 0;
		return h;
	}

	unsafe internal static std.dv* IteratorConstruct(std.dv* h)
	{
		*(int*)h = 0;
		return h;
	}

	unsafe internal static std.dw* IteratorConstruct(std.dw* h)
	{
		*(int*)h = 0;
		return h;
	}

	unsafe internal static std.dz* IteratorConstruct(std.dz* h)
	{
		*(int*)h = 0;
		return h;
	}

	unsafe internal static std.ea* IteratorConstruct(std.ea* h)
	{
		*(int*)h = 0;
		return h;
	}

	unsafe internal static std.ha* IteratorConstruct(std.ha* h)
	{
		*(int*)h = 0;
		return h;
	}
}
