/* Stand-in for the KERNEL32.dll functions that Module1 imports: EncodePointer and DecodePointer
 * (a table that hands out small handles, so that a 64-bit pointer fits the 32-bit fields that
 * hold it) and InterlockedDecrement. */
#include <pthread.h>
#include <stdlib.h>

static pthread_mutex_t pointer_lock = PTHREAD_MUTEX_INITIALIZER;
static void **pointer_table;
static unsigned pointer_count, pointer_capacity;

/* The handle of a pointer is its slot + 1, so no handle is 0, not even that of a null pointer;
 * a pointer already in the table gets its old handle back. */
void *EncodePointer(void *ptr)
{
	unsigned slot;
	pthread_mutex_lock(&pointer_lock);
	for (slot = 0; slot < pointer_count && pointer_table[slot] != ptr; slot++)
		;
	if (slot == pointer_count) {
		if (pointer_count == pointer_capacity) {
			pointer_capacity = pointer_capacity ? pointer_capacity * 2 : 64;
			pointer_table = realloc(pointer_table, pointer_capacity * sizeof(void *));
		}
		pointer_table[pointer_count++] = ptr;
	}
	pthread_mutex_unlock(&pointer_lock);
	return (void *)(size_t)(slot + 1);
}

/* Handles are read back from 32-bit fields, so only the low 32 bits count. */
void *DecodePointer(void *handle)
{
	unsigned slot = (unsigned)(size_t)handle - 1;
	void *ptr;
	pthread_mutex_lock(&pointer_lock);
	ptr = slot < pointer_count ? pointer_table[slot] : NULL;
	pthread_mutex_unlock(&pointer_lock);
	return ptr;
}

int InterlockedDecrement(int *value)
{
	return __atomic_sub_fetch(value, 1, __ATOMIC_SEQ_CST);
}
