/*
 * Stand-in for the native SQLite.Interop library of System.Data.SQLite.Core 1.0.111, which has no
 * build for Arm and none that Mono loads on Linux x64. Built on Linux as libSQLite.Interop.so over
 * the system's libsqlite3 (linked with --no-as-needed, so that the plain sqlite3_* entry points
 * that System.Data.SQLite also calls in this library resolve through it). It holds those *_interop
 * entry points of System.Data.SQLite that the program's data access uses (their signatures are the
 * P/Invoke declarations in System.Data.SQLite.dll; every length handed back is a byte count); the
 * others, such as the schema-table calls, are absent. It also holds the SQL functions that the
 * Entity Framework 6 SQLite provider writes into its SQL: CHARINDEX, REVERSE, last_rows_affected.
 * Plain C, no code of one architecture.
 */
#include <sqlite3.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

static void set_len(const char *text, int *len)
{
    *len = text ? (int)strlen(text) : 0;
}

/* Byte offset of the character at 0-based position n in UTF-8 text of len bytes. */
static int utf8_offset(const unsigned char *text, int len, int n)
{
    int i = 0;
    while (i < len && n > 0)
    {
        i++;
        while (i < len && (text[i] & 0xC0) == 0x80)
            i++;
        n--;
    }
    return i;
}

static int utf8_chars(const unsigned char *text, int len)
{
    int n = 0, i;
    for (i = 0; i < len; i++)
        if ((text[i] & 0xC0) != 0x80)
            n++;
    return n;
}

/* CHARINDEX(needle, haystack[, start]): 1-based character position of needle in haystack at or
   after start (1-based), 0 when it is not there, NULL when an argument is NULL. */
static void fn_charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const unsigned char *needle, *hay;
    int nlen, hlen, start = 1, i;

    if (sqlite3_value_type(argv[0]) == SQLITE_NULL || sqlite3_value_type(argv[1]) == SQLITE_NULL
        || (argc > 2 && sqlite3_value_type(argv[2]) == SQLITE_NULL))
    {
        sqlite3_result_null(ctx);
        return;
    }
    needle = sqlite3_value_text(argv[0]);
    nlen = sqlite3_value_bytes(argv[0]);
    hay = sqlite3_value_text(argv[1]);
    hlen = sqlite3_value_bytes(argv[1]);
    if (argc > 2 && sqlite3_value_int(argv[2]) > 1)
        start = sqlite3_value_int(argv[2]);

    for (i = utf8_offset(hay, hlen, start - 1); nlen > 0 && i + nlen <= hlen; i++)
    {
        if ((hay[i] & 0xC0) != 0x80 && memcmp(hay + i, needle, nlen) == 0)
        {
            sqlite3_result_int(ctx, utf8_chars(hay, i) + 1);
            return;
        }
    }
    sqlite3_result_int(ctx, 0);
}

/* REVERSE(text): the characters of text in reverse order. */
static void fn_reverse(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const unsigned char *text;
    unsigned char *out;
    int len, i, end;

    (void)argc;
    if (sqlite3_value_type(argv[0]) == SQLITE_NULL)
    {
        sqlite3_result_null(ctx);
        return;
    }
    text = sqlite3_value_text(argv[0]);
    len = sqlite3_value_bytes(argv[0]);
    out = sqlite3_malloc(len + 1);
    if (!out)
    {
        sqlite3_result_error_nomem(ctx);
        return;
    }
    for (end = len; end > 0; end = i)
    {
        i = end - 1;
        while (i > 0 && (text[i] & 0xC0) == 0x80)
            i--;
        memcpy(out + len - end, text + i, end - i);
    }
    sqlite3_result_text(ctx, (const char *)out, len, sqlite3_free);
}

/* last_rows_affected(): rows changed by the last INSERT, UPDATE or DELETE on this connection. */
static void fn_last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    (void)argc;
    (void)argv;
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

EXPORT int sqlite3_open_interop(const char *filename, const char *vfsName, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, vfsName);
    if (rc == SQLITE_OK && extFuncs)
    {
        sqlite3_create_function(*db, "CHARINDEX", 2, SQLITE_UTF8, 0, fn_charindex, 0, 0);
        sqlite3_create_function(*db, "CHARINDEX", 3, SQLITE_UTF8, 0, fn_charindex, 0, 0);
        sqlite3_create_function(*db, "REVERSE", 1, SQLITE_UTF8, 0, fn_reverse, 0, 0);
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, fn_last_rows_affected, 0, 0);
    }
    return rc;
}

EXPORT int sqlite3_close_interop(sqlite3 *db)
{
    return sqlite3_close_v2(db);
}

EXPORT int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nBytes, sqlite3_stmt **stmt, const char **remain, int *nRemain)
{
    int rc = sqlite3_prepare_v2(db, sql, nBytes, stmt, remain);
    *nRemain = *remain ? nBytes - (int)(*remain - sql) : 0;
    return rc;
}

EXPORT int sqlite3_finalize_interop(sqlite3_stmt *stmt)
{
    return sqlite3_finalize(stmt);
}

EXPORT int sqlite3_reset_interop(sqlite3_stmt *stmt)
{
    return sqlite3_reset(stmt);
}

EXPORT int sqlite3_changes_interop(sqlite3 *db)
{
    return sqlite3_changes(db);
}

EXPORT const char *sqlite3_errmsg_interop(sqlite3 *db, int *len)
{
    const char *msg = sqlite3_errmsg(db);
    set_len(msg, len);
    return msg;
}

EXPORT const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *stmt, int index, int *len)
{
    const char *name = sqlite3_bind_parameter_name(stmt, index);
    set_len(name, len);
    return name;
}

EXPORT const char *sqlite3_column_name_interop(sqlite3_stmt *stmt, int index, int *len)
{
    const char *name = sqlite3_column_name(stmt, index);
    set_len(name, len);
    return name;
}

EXPORT const char *sqlite3_column_decltype_interop(sqlite3_stmt *stmt, int index, int *len)
{
    const char *type = sqlite3_column_decltype(stmt, index);
    set_len(type, len);
    return type;
}

EXPORT const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int index, int *len)
{
    const unsigned char *text = sqlite3_column_text(stmt, index);
    *len = sqlite3_column_bytes(stmt, index);
    return text;
}
