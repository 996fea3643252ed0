/*
 * Replacement for the game's native FreetypeBundle library: not the original. The resource crypt is
 * a keyed stream cipher of this replacement's own (decrypt undoes encrypt); the glyph calls hand on
 * to Debian's FreeType and return its error code, 0 on success.
 */
#include <stdlib.h>
#include <string.h>
#include <ft2build.h>
#include FT_FREETYPE_H

typedef struct
{
	int width;
	int height;
	int bearingX;
	int bearingY;
	int advance;
} CharMetrics;

static FT_Library library;
static FT_Face face;
static unsigned char *faceBytes;

/* XORs the bytes with a xorshift keystream seeded by the key, so the same call undoes itself. */
static void crypt_bytes(unsigned char *buff, int length)
{
	unsigned int state = 0x6A09E667u;
	for (int i = 0; i < length; i++)
	{
		state ^= state << 13;
		state ^= state >> 17;
		state ^= state << 5;
		buff[i] ^= (unsigned char)(state >> 24);
	}
}

int LibCrypt_Encrypt(unsigned char *buff, int length)
{
	crypt_bytes(buff, length);
	return 0;
}

int LibCrypt_Decrypt(unsigned char *buff, int length)
{
	crypt_bytes(buff, length);
	return 0;
}

int LibFT_Init(void)
{
	return library ? 0 : FT_Init_FreeType(&library);
}

/* Drops the face loaded before, with the bytes it was read from. */
static void release_face(void)
{
	if (face)
	{
		FT_Done_Face(face);
		face = NULL;
	}
	free(faceBytes);
	faceBytes = NULL;
}

int LibFT_LoadFontByName(const char *fontname)
{
	release_face();
	return FT_New_Face(library, fontname, 0, &face);
}

/* FreeType reads the face from memory for as long as it is used, so it gets a copy of the bytes. */
int LibFT_LoadFontFromMemory(const unsigned char *filebase, int filesize)
{
	release_face();
	faceBytes = malloc(filesize);
	if (!faceBytes)
		return FT_Err_Out_Of_Memory;
	memcpy(faceBytes, filebase, filesize);
	return FT_New_Memory_Face(library, faceBytes, filesize, 0, &face);
}

int LibFT_SetPixelSizes(int width, int height)
{
	return FT_Set_Pixel_Sizes(face, width, height);
}

/* Renders the char as 8-bit coverage into pixels, rows picWidth apart. */
int LibFT_RenderGlyph(int charIndex, unsigned char *pixels, int picWidth, CharMetrics *met)
{
	FT_Error error = FT_Load_Char(face, charIndex, FT_LOAD_RENDER);
	if (error)
		return error;
	FT_GlyphSlot slot = face->glyph;
	int width = (int)slot->bitmap.width < picWidth ? (int)slot->bitmap.width : picWidth;
	for (unsigned int row = 0; row < slot->bitmap.rows; row++)
		memcpy(pixels + row * picWidth, slot->bitmap.buffer + row * slot->bitmap.pitch, width);
	met->width = slot->bitmap.width;
	met->height = slot->bitmap.rows;
	met->bearingX = slot->bitmap_left;
	met->bearingY = slot->bitmap_top;
	met->advance = slot->advance.x >> 6;
	return 0;
}
