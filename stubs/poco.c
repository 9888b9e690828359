/* Stand-in for the Poco XML DOM members that Module1 and its tests call: a document, elements
 * with attributes, and appending a child. Every node is 84 bytes in the low arena: node type 0,
 * parent 4, first child 8, last child 12, next sibling 16, first attribute 20, owner document 24,
 * value string 28 (an attribute's value), name string 56. Strings are the 32-bit library's
 * std::string: inline buffer or heap pointer 0, size 16, capacity 20. */
#include <stddef.h>
#include <stdint.h>

#define AT(address) (*(uint32_t *)(uintptr_t)(address))
#define LOW(pointer) ((uint32_t)(uintptr_t)(pointer))

enum { ELEMENT_NODE = 1, ATTRIBUTE_NODE = 2, DOCUMENT_NODE = 9 };
enum { PARENT = 4, FIRST_CHILD = 8, LAST_CHILD = 12, NEXT_SIBLING = 16, FIRST_ATTRIBUTE = 20, OWNER = 24, VALUE = 28, NAME = 56, NODE_SIZE = 84 };

void *new(uint32_t size);
void delete(void *block);
void *memmove(void *destination, const void *source, uint32_t count);

static char *string_data(char *text)
{
	return AT(LOW(text) + 20) >= 16 ? (char *)(uintptr_t)AT(LOW(text)) : text;
}

static void string_assign(char *text, char *source)
{
	uint32_t size = AT(LOW(source) + 16);
	if (AT(LOW(text) + 20) >= 16)
		delete((void *)(uintptr_t)AT(LOW(text)));
	AT(LOW(text) + 20) = size < 16 ? 15 : size;
	if (size >= 16)
		AT(LOW(text)) = LOW(new(size + 1));
	memmove(string_data(text), string_data(source), size);
	string_data(text)[size] = 0;
	AT(LOW(text) + 16) = size;
}

static char *node_init(char *node, uint32_t type, char *document, char *name)
{
	uint32_t offset;
	for (offset = 0; offset < NODE_SIZE; offset += 4)
		AT(LOW(node) + offset) = 0;
	AT(LOW(node)) = type;
	AT(LOW(node) + OWNER) = LOW(document);
	AT(LOW(node) + VALUE + 20) = 15;
	AT(LOW(node) + NAME + 20) = 15;
	if (name != NULL)
		string_assign(node + NAME, name);
	return node;
}

char *DocumentConstruct(char *document, void *namePool)
{
	(void)namePool;
	return node_init(document, DOCUMENT_NODE, NULL, NULL);
}

char *DocumentCreateElement(char *document, char *name)
{
	return node_init(new(NODE_SIZE), ELEMENT_NODE, document, name);
}

/* Sets the attribute's value, adding the attribute after the others when it is new. */
void ElementSetAttribute(char *element, char *name, char *value)
{
	uint32_t *link = &AT(LOW(element) + FIRST_ATTRIBUTE);
	for (; *link != 0; link = &AT(*link + NEXT_SIBLING)) {
		char *attribute = (char *)(uintptr_t)*link, *existing = string_data(attribute + NAME);
		uint32_t size = AT(*link + NAME + 16), i;
		if (size != AT(LOW(name) + 16))
			continue;
		for (i = 0; i < size && existing[i] == string_data(name)[i]; i++)
			;
		if (i == size) {
			string_assign(attribute + VALUE, value);
			return;
		}
	}
	*link = LOW(node_init(new(NODE_SIZE), ATTRIBUTE_NODE, (char *)(uintptr_t)AT(LOW(element) + OWNER), name));
	AT(*link + PARENT) = LOW(element);
	string_assign((char *)(uintptr_t)*link + VALUE, value);
}

char *NodeAppendChild(char *parent, char *child)
{
	uint32_t last = AT(LOW(parent) + LAST_CHILD);
	if (last != 0)
		AT(last + NEXT_SIBLING) = LOW(child);
	else
		AT(LOW(parent) + FIRST_CHILD) = LOW(child);
	AT(LOW(parent) + LAST_CHILD) = LOW(child);
	AT(LOW(child) + PARENT) = LOW(parent);
	return child;
}
