/* Stand-in for the Microsoft C runtime (MSVCR100.dll) members that Module1 and the stand-ins
 * call. The library stores every pointer in 32 bits, so new hands out memory from an arena below
 * 0x80000000, and a FILE is the 32-bit runtime's _iobuf, also in that arena:
 * _ptr 0, _cnt 4, _base 8, _flag 12, _file 16, _charbuf 20, _bufsiz 24, _tmpfname 28. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <sys/mman.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define CHUNK_SIZE (256u << 20)
#define SIZE_CLASSES 256 /* blocks of 16 to 4096 bytes, in steps of 16 */

/* Every block has an 8-byte header holding its size; a freed block keeps it and links the next
 * free block of its class where the data was. Blocks over 4096 bytes share one first-fit list.
 * The arena grows by chunks of 256 MiB, each at the first free place below 0x80000000. */
static pthread_mutex_t arena_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena_next, *arena_end;
static uint32_t free_lists[SIZE_CLASSES + 1];

static int arena_reserve(void)
{
	uintptr_t address;
	for (address = 0x10000000u; address + CHUNK_SIZE <= 0x80000000u; address += 0x01000000u) {
		void *p = mmap((void *)address, CHUNK_SIZE, PROT_READ | PROT_WRITE,
			MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
		if (p == (void *)address) {
			arena_next = p;
			arena_end = arena_next + CHUNK_SIZE;
			return 1;
		}
		if (p != MAP_FAILED)
			munmap(p, CHUNK_SIZE);
	}
	return 0;
}

void *new(uint32_t size)
{
	uint32_t rounded = (size + 15u) & ~15u, class = rounded / 16u, *link;
	char *block = NULL;
	if (rounded == 0)
		rounded = 16, class = 1;
	if (class > SIZE_CLASSES)
		class = 0;
	pthread_mutex_lock(&arena_lock);
	for (link = &free_lists[class]; *link != 0; link = (uint32_t *)(uintptr_t)*link) {
		if (*(uint32_t *)(uintptr_t)(*link - 8) >= rounded) {
			block = (char *)(uintptr_t)*link;
			*link = *(uint32_t *)block;
			break;
		}
	}
	if (block == NULL && rounded + 16 <= CHUNK_SIZE && arena_end - arena_next < (ptrdiff_t)rounded + 16)
		arena_reserve();
	if (block == NULL && arena_end - arena_next >= (ptrdiff_t)rounded + 16) {
		block = arena_next + 8;
		*(uint32_t *)(block - 8) = rounded;
		arena_next += rounded + 16;
	}
	pthread_mutex_unlock(&arena_lock);
	return block;
}

void delete(void *block)
{
	uint32_t class;
	if (block == NULL)
		return;
	class = *(uint32_t *)((char *)block - 8) / 16u;
	if (class > SIZE_CLASSES)
		class = 0;
	pthread_mutex_lock(&arena_lock);
	*(uint32_t *)block = free_lists[class];
	free_lists[class] = (uint32_t)(uintptr_t)block;
	pthread_mutex_unlock(&arena_lock);
}

/* The count is 32 bits, as the 32-bit runtime takes it; overlapping ranges are copied safely. */
void *memmove(void *destination, const void *source, uint32_t count)
{
	unsigned char *to = destination;
	const unsigned char *from = source;
	if (to < from)
		while (count-- > 0)
			*to++ = *from++;
	else
		while (count-- > 0)
			to[count] = from[count];
	return destination;
}

typedef struct {
	uint32_t ptr;
	int32_t cnt;
	uint32_t base;
	int32_t flag;
	int32_t file;
	int32_t charbuf;
	int32_t bufsiz;
	uint32_t tmpfname;
} iobuf;

enum { IOREAD = 0x1, IOWRT = 0x2, IOMYBUF = 0x8, IONBF = 0x4 };
enum { BUFSIZ_DEFAULT = 4096 };

static pthread_mutex_t file_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

/* The stand-in for _Fiopen (msvcp100.c) makes its FILEs through this. */
iobuf *stub_file_open(int fd, int flag)
{
	iobuf *file = new(sizeof(iobuf));
	if (file != NULL) {
		*file = (iobuf){0};
		file->file = fd;
		file->flag = flag;
	}
	return file;
}

static int file_flush(iobuf *file)
{
	int32_t used = (int32_t)(file->ptr - file->base), written = 0;
	while (file->base != 0 && written < used) {
		ssize_t n = write(file->file, (char *)(uintptr_t)file->base + written, used - written);
		if (n <= 0)
			return -1;
		written += (int32_t)n;
	}
	file->ptr = file->base;
	file->cnt = 0;
	return 0;
}

/* A buffered stream gets its buffer on the first write; then _ptr and _cnt say where the next
 * byte goes and how much room is left, which a stream buffer bound to the FILE writes through. */
int fputc(int c, iobuf *file)
{
	unsigned char byte = (unsigned char)c;
	if (!(file->flag & IOWRT))
		return -1;
	if (file->base == 0 && !(file->flag & IONBF)) {
		file->base = file->ptr = (uint32_t)(uintptr_t)new(BUFSIZ_DEFAULT);
		file->bufsiz = BUFSIZ_DEFAULT;
		file->flag |= IOMYBUF;
	}
	if (file->base == 0)
		return write(file->file, &byte, 1) == 1 ? byte : -1;
	if ((int32_t)(file->ptr - file->base) >= file->bufsiz && file_flush(file) != 0)
		return -1;
	*(unsigned char *)(uintptr_t)file->ptr++ = byte;
	file->cnt = file->bufsiz - (int32_t)(file->ptr - file->base);
	return byte;
}

/* Modes as the runtime takes them: _IOFBF 0, _IOLBF 0x40, _IONBF 4. */
int setvbuf(iobuf *file, char *buffer, int mode, uint32_t size)
{
	if ((mode != 0 && mode != 0x40 && mode != IONBF) || (mode != IONBF && (size < 2 || size > 0x7fffffffu)))
		return -1;
	if (file_flush(file) != 0)
		return -1;
	if (file->flag & IOMYBUF)
		delete((void *)(uintptr_t)file->base);
	file->flag &= ~(IOMYBUF | IONBF);
	file->base = file->ptr = 0;
	file->cnt = file->bufsiz = 0;
	if (mode == IONBF)
		file->flag |= IONBF;
	else if (buffer != NULL) {
		file->base = file->ptr = (uint32_t)(uintptr_t)buffer;
		file->bufsiz = (int32_t)size;
	}
	return 0;
}

/* A stream open for reading takes one character back into its buffer, in front of _ptr, where
 * a stream buffer bound to the FILE reads it next. */
int ungetc(int c, iobuf *file)
{
	if (c == -1 || !(file->flag & IOREAD))
		return -1;
	if (file->base == 0) {
		file->base = file->ptr = (uint32_t)(uintptr_t)new(BUFSIZ_DEFAULT);
		file->bufsiz = BUFSIZ_DEFAULT;
		file->cnt = 0;
		file->flag |= IOMYBUF;
	}
	if (file->ptr == file->base) {
		if (file->cnt != 0)
			return -1;
		file->ptr++;
	}
	*(unsigned char *)(uintptr_t)--file->ptr = (unsigned char)c;
	file->cnt++;
	return (unsigned char)c;
}

int fclose(iobuf *file)
{
	int result = file_flush(file);
	if (close(file->file) != 0)
		result = -1;
	if (file->flag & IOMYBUF)
		delete((void *)(uintptr_t)file->base);
	delete(file);
	return result;
}

void _lock_file(iobuf *file)
{
	(void)file;
	pthread_mutex_lock(&file_lock);
}

void _unlock_file(iobuf *file)
{
	(void)file;
	pthread_mutex_unlock(&file_lock);
}

/* The native exit list of the stand-in is empty: nothing native registers with atexit here. */
void _cexit(void)
{
}

/* std::exception: vtable 0, _Mywhat 4, _Mydofree 8. */
void ExceptionDestroy(uint32_t *exception)
{
	if (*(unsigned char *)&exception[2])
		delete((void *)(uintptr_t)exception[1]);
}
