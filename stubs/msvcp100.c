/* Stand-in for the Microsoft C++ library (MSVCP100.dll) members that Module1 and the stand-ins
 * call, on the 32-bit layouts that the library uses (every pointer field is 32 bits, and the
 * objects live below 0x80000000):
 * - basic_streambuf: vtable 0, lock 4, get/put first 8/12, their indirections 16/20, next 24/28
 *   and their indirections 32/36, count 40/44 and their indirections 48/52, locale 56. A buffer's
 *   vtable word tells its kind here: STREAMBUF_FILE for a basic_filebuf (FILE* at 84).
 * - basic_ios, a virtual base found through the stream's vbtable (vbptr at 0, offset at +4):
 *   ios_base (state 8, flags 16), then the stream buffer at 56, the tied stream 60, fill 64.
 * - a facet: vtable 0, references 4.
 * The buffers read only their get area: a read past it meets the end of the stream. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <unistd.h>

#define AT(address) (*(uint32_t *)(uintptr_t)(address))
#define INT_AT(address) (*(int32_t *)(uintptr_t)(address))
#define LOW(pointer) ((uint32_t)(uintptr_t)(pointer))

typedef struct {
	uint32_t vtable, lock, gfirst, pfirst, igfirst, ipfirst, gnext, pnext, ignext, ipnext;
	int32_t gcount, pcount;
	uint32_t igcount, ipcount, plocale;
} streambuf;

enum { STREAMBUF_FILE = 1 };
enum { GOODBIT = 0, EOFBIT = 1, FAILBIT = 2, BADBIT = 4, SKIPWS = 1 };
enum { IOS_STATE = 8, IOS_FLAGS = 16, IOS_RDBUF = 56 };

void *new(uint32_t size);
void delete(void *block);
int fputc(int c, void *file);
void *stub_file_open(int fd, int flag);

/* Iterator debugging is off in the release library: containers own no iterator list. */
void OrphanAll(void *container)
{
	(void)container;
}

static pthread_mutex_t locks[8] = {
	PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP, PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP,
	PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP, PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP,
	PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP, PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP,
	PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP, PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP };

void LockitEnter(int kind)
{
	pthread_mutex_lock(&locks[kind & 7]);
}

void LockitLeave(int kind)
{
	pthread_mutex_unlock(&locks[kind & 7]);
}

char *StreambufEback(streambuf *buffer)
{
	return (char *)(uintptr_t)AT(buffer->igfirst);
}

char *StreambufGptr(streambuf *buffer)
{
	return (char *)(uintptr_t)AT(buffer->ignext);
}

char *StreambufEgptr(streambuf *buffer)
{
	return (char *)(uintptr_t)(AT(buffer->ignext) + INT_AT(buffer->igcount));
}

char *StreambufPptr(streambuf *buffer)
{
	return (char *)(uintptr_t)AT(buffer->ipnext);
}

char *StreambufEpptr(streambuf *buffer)
{
	return (char *)(uintptr_t)(AT(buffer->ipnext) + INT_AT(buffer->ipcount));
}

void StreambufSetg(streambuf *buffer, char *first, char *next, char *last)
{
	AT(buffer->igfirst) = LOW(first);
	AT(buffer->ignext) = LOW(next);
	INT_AT(buffer->igcount) = (int32_t)(last - next);
}

void StreambufSetp(streambuf *buffer, char *first, char *last)
{
	AT(buffer->ipfirst) = LOW(first);
	AT(buffer->ipnext) = LOW(first);
	INT_AT(buffer->ipcount) = (int32_t)(last - first);
}

/* Steps the get pointer back one character and returns it. */
char *StreambufGptrDecrement(streambuf *buffer)
{
	++INT_AT(buffer->igcount);
	return (char *)(uintptr_t)--AT(buffer->ignext);
}

/* Steps the get pointer on one character and returns where it was. */
char *StreambufGnext(streambuf *buffer)
{
	--INT_AT(buffer->igcount);
	return (char *)(uintptr_t)AT(buffer->ignext)++;
}

void StreambufInit(streambuf *buffer)
{
	buffer->igfirst = LOW(&buffer->gfirst);
	buffer->ipfirst = LOW(&buffer->pfirst);
	buffer->ignext = LOW(&buffer->gnext);
	buffer->ipnext = LOW(&buffer->pnext);
	buffer->igcount = LOW(&buffer->gcount);
	buffer->ipcount = LOW(&buffer->pcount);
	StreambufSetp(buffer, NULL, NULL);
	StreambufSetg(buffer, NULL, NULL, NULL);
}

/* Points the get and put areas at pointers and counts held elsewhere, as a FILE's. */
void StreambufInitPointers(streambuf *buffer, uint32_t *gfirst, uint32_t *gnext, int32_t *gcount, uint32_t *pfirst, uint32_t *pnext, int32_t *pcount)
{
	buffer->igfirst = LOW(gfirst);
	buffer->ignext = LOW(gnext);
	buffer->igcount = LOW(gcount);
	buffer->ipfirst = LOW(pfirst);
	buffer->ipnext = LOW(pnext);
	buffer->ipcount = LOW(pcount);
}

/* sputc: into the put area while it has room, else the buffer's overflow; a file buffer's
 * overflow hands the byte to its FILE, which the put area then follows. */
int StreambufWriteChar(streambuf *buffer, char c)
{
	if (AT(buffer->ipnext) != 0 && INT_AT(buffer->ipcount) > 0) {
		--INT_AT(buffer->ipcount);
		*(char *)(uintptr_t)AT(buffer->ipnext)++ = c;
		return (unsigned char)c;
	}
	if (buffer->vtable == STREAMBUF_FILE && AT(LOW(buffer) + 84) != 0)
		return fputc((unsigned char)c, (void *)(uintptr_t)AT(LOW(buffer) + 84));
	return -1;
}

static int buffer_peek(streambuf *buffer)
{
	if (AT(buffer->ignext) != 0 && INT_AT(buffer->igcount) > 0)
		return *(unsigned char *)(uintptr_t)AT(buffer->ignext);
	return -1;
}

static char *stream_ios(void *stream)
{
	return (char *)stream + INT_AT(AT(LOW(stream)) + 4);
}

streambuf *IosRdbuf(char *ios)
{
	return (streambuf *)(uintptr_t)AT(LOW(ios) + IOS_RDBUF);
}

void IosSetState(char *ios, int state, unsigned char reraise)
{
	(void)reraise;
	state |= INT_AT(LOW(ios) + IOS_STATE);
	if (IosRdbuf(ios) == NULL)
		state |= BADBIT;
	INT_AT(LOW(ios) + IOS_STATE) = state & (EOFBIT | FAILBIT | BADBIT);
}

/* basic_ios owns nothing in the stand-in: no locale or callback arrays are made for it. */
void IosDestroy(char *ios)
{
	(void)ios;
}

/* The sentry: on a good stream, skips white space unless told not to. */
int IstreamIpfx(void *stream, unsigned char noskip)
{
	char *ios = stream_ios(stream);
	if (INT_AT(LOW(ios) + IOS_STATE) == GOODBIT) {
		streambuf *buffer = IosRdbuf(ios);
		if (!noskip && (INT_AT(LOW(ios) + IOS_FLAGS) & SKIPWS)) {
			int c;
			while ((c = buffer_peek(buffer)) == ' ' || (c >= '\t' && c <= '\r'))
				StreambufGnext(buffer);
			if (c == -1)
				IosSetState(ios, EOFBIT, 0);
		}
		if (INT_AT(LOW(ios) + IOS_STATE) == GOODBIT)
			return 1;
	}
	IosSetState(ios, FAILBIT, 0);
	return 0;
}

/* operator>>(int&): an optional sign and decimal digits; none, or a value out of range, fails. */
void *IstreamExtract(void *stream, int32_t *value)
{
	char *ios = stream_ios(stream);
	int state = GOODBIT;
	if (IstreamIpfx(stream, 0)) {
		streambuf *buffer = IosRdbuf(ios);
		long long number = 0;
		int negative = 0, digits = 0, c = buffer_peek(buffer);
		if (c == '-' || c == '+') {
			negative = c == '-';
			StreambufGnext(buffer);
		}
		while ((c = buffer_peek(buffer)) >= '0' && c <= '9') {
			if (number <= 0x80000000LL)
				number = number * 10 + (c - '0');
			digits++;
			StreambufGnext(buffer);
		}
		if (c == -1)
			state |= EOFBIT;
		if (negative)
			number = -number;
		if (digits == 0 || number > 0x7fffffffLL || number < -0x80000000LL)
			state |= FAILBIT;
		else
			*value = (int32_t)number;
	}
	IosSetState(ios, state, 0);
	return stream;
}

/* operator<<(ostream&, const char*). */
void *StreamWriteText(void *stream, const char *text)
{
	char *ios = stream_ios(stream);
	int state = GOODBIT;
	if (INT_AT(LOW(ios) + IOS_STATE) != GOODBIT)
		state = FAILBIT;
	for (; state == GOODBIT && *text != 0; text++)
		if (StreambufWriteChar(IosRdbuf(ios), *text) == -1)
			state = BADBIT;
	IosSetState(ios, state, 0);
	return stream;
}

static pthread_mutex_t facet_lock = PTHREAD_MUTEX_INITIALIZER;

void FacetIncref(uint32_t *facet)
{
	pthread_mutex_lock(&facet_lock);
	facet[1]++;
	pthread_mutex_unlock(&facet_lock);
}

/* Returns the facet when its last reference is gone, for the caller to delete. */
uint32_t *FacetDecref(uint32_t *facet)
{
	uint32_t references;
	pthread_mutex_lock(&facet_lock);
	if (facet[1] > 0 && facet[1] != 0xffffffffu)
		facet[1]--;
	references = facet[1];
	pthread_mutex_unlock(&facet_lock);
	return references == 0 ? facet : NULL;
}

/* Makes a codecvt<char, char, int> facet when asked for one; returns its category, ctype. */
uint32_t CodecvtCharGetCat(uint32_t **facet, void *locale)
{
	(void)locale;
	if (facet != NULL && *facet == NULL) {
		*facet = new(8);
		(*facet)[0] = 0;
		(*facet)[1] = 0;
	}
	return 2;
}

/* codecvt<char, char, int>, the only codecvt made here, passes bytes through unchanged. */
int CodecvtAlwaysNoconv(void *codecvt)
{
	(void)codecvt;
	return 1;
}

/* _Fiopen: opens a file named in UTF-16 with an ios_base::openmode (in 1, out 2, ate 4, app 8,
 * trunc 16, binary 32, _Nocreate 64, _Noreplace 128); a mode the 2010 library does not take
 * fails. */
void *OpenFileWide(const uint16_t *name, int mode, int protection)
{
	static const struct { int mode, flags, file; } modes[] = {
		{ 1, O_RDONLY, 1 }, { 2, O_WRONLY | O_CREAT | O_TRUNC, 2 }, { 18, O_WRONLY | O_CREAT | O_TRUNC, 2 },
		{ 10, O_WRONLY | O_CREAT | O_APPEND, 2 }, { 3, O_RDWR, 3 }, { 19, O_RDWR | O_CREAT | O_TRUNC, 3 } };
	char path[4096];
	size_t length = 0, i;
	int fd, flags = -1, file = 0;
	(void)protection;
	for (i = 0; i < sizeof modes / sizeof modes[0]; i++)
		if (modes[i].mode == (mode & ~(4 | 32 | 64 | 128)))
			flags = modes[i].flags, file = modes[i].file;
	if (flags == -1)
		return NULL;
	for (; *name != 0 && length + 4 < sizeof path; name++) {
		uint32_t c = *name;
		if (c >= 0xd800 && c < 0xdc00 && name[1] >= 0xdc00 && name[1] < 0xe000)
			c = 0x10000 + ((c - 0xd800) << 10) + (*++name - 0xdc00);
		if (c < 0x80)
			path[length++] = (char)c;
		else if (c < 0x800)
			path[length++] = (char)(0xc0 | c >> 6), path[length++] = (char)(0x80 | (c & 0x3f));
		else if (c < 0x10000)
			path[length++] = (char)(0xe0 | c >> 12), path[length++] = (char)(0x80 | ((c >> 6) & 0x3f)), path[length++] = (char)(0x80 | (c & 0x3f));
		else
			path[length++] = (char)(0xf0 | c >> 18), path[length++] = (char)(0x80 | ((c >> 12) & 0x3f)), path[length++] = (char)(0x80 | ((c >> 6) & 0x3f)), path[length++] = (char)(0x80 | (c & 0x3f));
	}
	path[length] = 0;
	if (mode & 64)
		flags &= ~O_CREAT;
	if (mode & 128)
		flags |= O_CREAT | O_EXCL;
	fd = open(path, flags, 0666);
	if (fd < 0)
		return NULL;
	if ((mode & 4) && lseek(fd, 0, SEEK_END) < 0) {
		close(fd);
		return NULL;
	}
	return stub_file_open(fd, file);
}
