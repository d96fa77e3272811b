/*
 * Stand-in for the native licensing engine (libElvavelCore*.so.2023.09), written from the C# callers
 * in 002_App (NativeSession, SessionClientBase, TlvReader/TlvWriter, RemoteHandleClient and the opcodes
 * its store-name forwarders send). It is not the real engine and does not imitate it: it keeps plain
 * objects in a handle table, gives back the values the program set, builds a capability request as
 * readable bytes from the options it was given, and never grants anything, so every feature list is
 * empty. Opcodes it does not provide are answered with ProtocolError 5 (UnknownFunctionId).
 *
 * Export: int marshall(void *buf, int size). The caller owns buf; the request sits at offset 0 and
 * the reply is written over it, never past size. Return 0 unless buf is unusable.
 * All raw fields and TLV items are little-endian.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

/* ---- constants taken from the C# side ---- */
enum { MSG_OPEN = 1, MSG_CLOSE = 2, MSG_CALL = 3, MSG_OK = 4, MSG_COLLECT = 5, MSG_MORE = 6 };
enum { T_U8 = 0, T_I8 = 1, T_U16 = 2, T_I16 = 3, T_U32 = 4, T_I32 = 5, T_BYTES = 20, T_STR = 30 };
enum { PE_OK = 0, PE_FAILURE = 1, PE_BADLY_FORMED = 2, PE_UNEXPECTED_TYPE = 3, PE_BAD_LENGTH = 4,
       PE_UNKNOWN_FUNCTION = 5, PE_UNKNOWN_HANDLE = 6, PE_HANDLE_TYPE = 7, PE_INTERNAL_HANDLE = 8 };
#define INTERFACE_VERSION 0x01000001u
#define ERR_BAD_PARAM 0x70000001
#define ERR_DATA_CORRUPTED 0x70000002
#define ERR_INDEX_OUT_OF_BOUND 0x7000001E
#define ERR_ITEM_NOT_FOUND 0x70000035
#define ERR_CAPABILITY_RESPONSE_TYPE_INVALID 0x70000067
#define MT_UNKNOWN 0
#define MT_CAPABILITY_RESPONSE 2

#define REQUEST_MAGIC "ELVAVEL-STANDIN CAPABILITY REQUEST 1\n"
#define RESPONSE_MAGIC "ELVAVEL-STANDIN CAPABILITY RESPONSE 1\n"

/* ---- little-endian helpers ---- */
static uint16_t get16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }
static uint32_t get32(const uint8_t *p) { return (uint32_t)p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24; }
static void put16(uint8_t *p, uint16_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); }
static void put32(uint8_t *p, uint32_t v) { put16(p, (uint16_t)v); put16(p + 2, (uint16_t)(v >> 16)); }

/* ---- growable byte buffer ---- */
typedef struct { uint8_t *p; size_t n, cap; } buf_t;
static void b_need(buf_t *b, size_t more) {
    if (b->n + more <= b->cap) return;
    size_t cap = b->cap ? b->cap : 256;
    while (cap < b->n + more) cap *= 2;
    uint8_t *p = realloc(b->p, cap);
    if (!p) abort();
    b->p = p; b->cap = cap;
}
static void b_raw(buf_t *b, const void *d, size_t n) { b_need(b, n); if (n) memcpy(b->p + b->n, d, n); b->n += n; }
static void b_text(buf_t *b, const char *s) { b_raw(b, s, strlen(s)); }
static void b_tlv(buf_t *b, uint16_t tag, const void *d, uint32_t n) {
    uint8_t h[6]; put16(h, tag); put32(h + 2, n); b_raw(b, h, 6); b_raw(b, d, n);
}
static void w_u8(buf_t *b, uint8_t v) { b_tlv(b, T_U8, &v, 1); }
static void w_u16(buf_t *b, uint16_t v) { uint8_t x[2]; put16(x, v); b_tlv(b, T_U16, x, 2); }
static void w_u32(buf_t *b, uint32_t v) { uint8_t x[4]; put32(x, v); b_tlv(b, T_U32, x, 4); }
static void w_i32(buf_t *b, int32_t v) { uint8_t x[4]; put32(x, (uint32_t)v); b_tlv(b, T_I32, x, 4); }
static void w_bytes(buf_t *b, const void *d, uint32_t n) { b_tlv(b, T_BYTES, d, n); }
static void w_str(buf_t *b, const char *s) { /* null -> length 0; otherwise UTF-8 + NUL */
    if (!s) b_tlv(b, T_STR, NULL, 0); else b_tlv(b, T_STR, s, (uint32_t)strlen(s) + 1);
}

/* ---- TLV request reader ---- */
typedef struct { const uint8_t *p; uint32_t n, off; int err; } rd_t;
static const uint8_t *r_item(rd_t *r, uint16_t tag, int fixed, uint32_t *len) {
    if (r->err) return NULL;
    if (r->n - r->off < 6) { r->err = PE_BADLY_FORMED; return NULL; }
    uint16_t t = get16(r->p + r->off); uint32_t l = get32(r->p + r->off + 2);
    if (t != tag) { r->err = PE_UNEXPECTED_TYPE; return NULL; }
    if (fixed >= 0 && l != (uint32_t)fixed) { r->err = PE_BAD_LENGTH; return NULL; }
    if (r->n - r->off - 6 < l) { r->err = PE_BADLY_FORMED; return NULL; }
    const uint8_t *v = r->p + r->off + 6; r->off += 6 + l;
    if (len) *len = l;
    return v;
}
static uint8_t r_u8(rd_t *r) { const uint8_t *v = r_item(r, T_U8, 1, NULL); return v ? v[0] : 0; }
static uint16_t r_u16(rd_t *r) { const uint8_t *v = r_item(r, T_U16, 2, NULL); return v ? get16(v) : 0; }
static uint32_t r_u32(rd_t *r) { const uint8_t *v = r_item(r, T_U32, 4, NULL); return v ? get32(v) : 0; }
static int32_t r_i32(rd_t *r) { const uint8_t *v = r_item(r, T_I32, 4, NULL); return v ? (int32_t)get32(v) : 0; }
static const uint8_t *r_bytes(rd_t *r, uint32_t *len) { *len = 0; return r_item(r, T_BYTES, -1, len); }
/* Returns a malloc'd NUL-terminated copy, or NULL for a null string (length 0). */
static char *r_str(rd_t *r) {
    uint32_t l; const uint8_t *v = r_item(r, T_STR, -1, &l);
    if (!v || l == 0) return NULL;
    char *s = malloc(l + 1); if (!s) abort();
    memcpy(s, v, l); s[l] = 0;
    return s;
}

/* ---- handle table ---- */
enum { K_FREE = 0, K_ERROR, K_IDENTITY, K_HOST, K_COLLECTION, K_SOURCE, K_REQUEST, K_LIST, K_STATUSLIST, K_RESPONSE };

typedef struct { uint16_t op; char text[480]; } setting_t;
typedef struct {
    uint32_t id; int kind;
    /* error object */
    int32_t code, category, subcode; char detail[160];
    /* host context */
    char *name, *type; uint32_t transport; int monitor; uint32_t tolerance, frequency;
    /* source */
    int32_t instance; uint32_t collection;
    /* request (also the dictionary that shares op 107) */
    setting_t *set; int nset;
} obj_t;

#define MAX_OBJ 4096
static obj_t objs[MAX_OBJ];
static uint32_t next_id = 1;
static char *host_id;      /* op 170 */
static char *storage_path; /* op 171: the trusted-storage folder */

static obj_t *h_new(int kind) {
    for (int i = 0; i < MAX_OBJ; i++) {
        if (objs[i].kind != K_FREE) continue;
        memset(&objs[i], 0, sizeof objs[i]);
        objs[i].kind = kind; objs[i].id = next_id;
        next_id = next_id >= 0x7FFFFFFFu ? 1 : next_id + 1;
        return &objs[i];
    }
    return NULL;
}
static obj_t *h_get(uint32_t id, int kind) {
    if (id == 0 || id > 0x7FFFFFFFu) return NULL;
    for (int i = 0; i < MAX_OBJ; i++)
        if (objs[i].kind != K_FREE && objs[i].id == id) return (kind == 0 || objs[i].kind == kind) ? &objs[i] : NULL;
    return NULL;
}
static void h_free(obj_t *o) {
    free(o->name); free(o->type); free(o->set);
    memset(o, 0, sizeof *o);
}

/* Records a failure in the error object E (if E names one) and answers false. */
static int fail(uint32_t e, int32_t code, const char *detail) {
    obj_t *eo = h_get(e, K_ERROR);
    if (eo) {
        eo->code = code; eo->category = 1; eo->subcode = 0;
        snprintf(eo->detail, sizeof eo->detail, "%s", detail);
    }
    return 0;
}

/* ---- sessions and pending collects ---- */
#define MAX_SESS 64
static uint16_t sessions[MAX_SESS];
static uint16_t next_sid = 1;
static struct { uint16_t sid, cid; buf_t reply; int used; } pending[MAX_SESS];
static uint16_t next_cid = 1;

static int sess_find(uint16_t sid) {
    if (!sid) return -1;
    for (int i = 0; i < MAX_SESS; i++) if (sessions[i] == sid) return i;
    return -1;
}

/* ---- the capability request bytes (op 283/44) ---- */
static void add_setting(obj_t *req, uint16_t op, const char *text) {
    setting_t *s = realloc(req->set, sizeof(setting_t) * (size_t)(req->nset + 1));
    if (!s) abort();
    req->set = s;
    req->set[req->nset].op = op;
    snprintf(req->set[req->nset].text, sizeof req->set[0].text, "%s", text);
    req->nset++;
}
static void build_request(buf_t *out, obj_t *host, obj_t *req, int32_t instance) {
    char line[600];
    b_text(out, REQUEST_MAGIC);
    snprintf(line, sizeof line, "host-id: %s\n", host_id ? host_id : ""); b_text(out, line);
    snprintf(line, sizeof line, "host-name: %s\n", host && host->name ? host->name : ""); b_text(out, line);
    snprintf(line, sizeof line, "host-type: %s\n", host && host->type ? host->type : ""); b_text(out, line);
    snprintf(line, sizeof line, "server-instance: %d\n", instance); b_text(out, line);
    for (int i = 0; i < req->nset; i++) {
        snprintf(line, sizeof line, "%s\n", req->set[i].text); b_text(out, line);
    }
    b_text(out, "end\n");
}

/* Request-object setters (LicenseClient2): fields after the leading request handle.
 * b=u8 w=u16 u=u32 i=i32 s=str y=bytes; E=error handle last; reply 'c' = u8 result, 'r' = nothing. */
static const struct { uint16_t op; const char *fields; char reply; const char *name; } setters[] = {
    {105, "b", 'r', "force-response"},  {109, "siE", 'c', "rights-id"},     {110, "uE", 'c', "op110"},
    {111, "u", 'r', "host-id-object"},  {112, "uE", 'c', "op112"},          {113, "ssiE", 'c', "feature"},
    {114, "uE", 'c', "borrow-interval"},{115, "uE", 'c', "borrow-granularity"},
    {185, "b", 'r', "op185"},           {190, "bE", 'c', "op190"},          {192, "bE", 'c', "op192"},
    {228, "bE", 'c', "op228"},          {229, "sE", 'c', "op229"},          {235, "sE", 'c', "correlation-id"},
    {236, "sE", 'c', "requestor-id"},   {237, "sE", 'c', "acquisition-id"}, {238, "sE", 'c', "enterprise-id"},
    {239, "iE", 'c', "operation"},      {246, "bE", 'c', "one-time-activation"},
    {262, "bE", 'c', "served-buffer"},  {270, "uE", 'c', "op270"},          {271, "bE", 'c', "incremental"},
    {276, "ssiuE", 'c', "op276"},       {277, "iE", 'c', "server-instance"},{288, "uE", 'c', "op288"},
    {290, "bE", 'c', "op290"},          {298, "siuE", 'c', "op298"},
};

static void do_setter(int k, rd_t *r, buf_t *out) {
    uint32_t h = r_u32(r), e = 0;
    char text[480]; size_t n = 0;
    if (setters[k].op == 109) n = (size_t)snprintf(text, sizeof text, "rights-id:");
    else n = (size_t)snprintf(text, sizeof text, "%s:", setters[k].name);
    for (const char *f = setters[k].fields; *f; f++) {
        char v[256] = "";
        switch (*f) {
        case 'b': snprintf(v, sizeof v, " %u", r_u8(r)); break;
        case 'w': snprintf(v, sizeof v, " %u", r_u16(r)); break;
        case 'u': snprintf(v, sizeof v, " %u", r_u32(r)); break;
        case 'i': snprintf(v, sizeof v, setters[k].op == 109 ? " copies=%d" : " %d", r_i32(r)); break;
        case 's': { char *s = r_str(r); snprintf(v, sizeof v, " %s", s ? s : "(null)"); free(s); break; }
        case 'E': e = r_u32(r); break;
        }
        if (n < sizeof text) n += (size_t)snprintf(text + n, sizeof text - n, "%s", v);
    }
    if (r->err) return;
    obj_t *req = h_get(h, K_REQUEST);
    int ok = 1;
    if (!req) ok = fail(e, ERR_BAD_PARAM, "not a request handle");
    else add_setting(req, setters[k].op, text);
    if (setters[k].reply == 'c') w_u8(out, (uint8_t)ok);
}

/* Release ops: H E -> ok [u32 0]. Each frees a handle of the named kind. */
static const struct { uint16_t op; int kind; int has_e; } releases[] = {
    {2, K_ERROR, 0}, {13, K_IDENTITY, 1}, {17, K_HOST, 1}, {26, K_LIST, 1}, {30, K_COLLECTION, 1},
    {60, K_SOURCE, 1}, {108, K_REQUEST, 1}, {123, K_STATUSLIST, 1}, {258, K_RESPONSE, 1},
};

/* Simple creators: E -> ok [H]. */
static const struct { uint16_t op; int kind; } creators[] = {
    {16, K_HOST}, {29, K_COLLECTION}, {107, K_REQUEST}, {120, K_STATUSLIST},
};

static void reply_handle(buf_t *out, obj_t *o, uint32_t e, const char *what) {
    if (!o) { w_u8(out, (uint8_t)fail(e, ERR_BAD_PARAM, what)); return; }
    w_u8(out, 1); w_u32(out, o->id);
}

/* Handles one CALL payload; writes the reply payload (ProtocolError first) into out. */
static void dispatch(const uint8_t *req, uint32_t len, buf_t *out) {
    rd_t r = { req, len, 0, 0 };
    buf_t body = { 0 };
    uint16_t op = r_u16(&r);
    int known = 1;
    if (r.err) { w_u16(out, (uint16_t)r.err); w_str(out, "request has no opcode"); return; }

    for (size_t i = 0; i < sizeof setters / sizeof setters[0]; i++)
        if (setters[i].op == op) { do_setter((int)i, &r, &body); goto done; }
    for (size_t i = 0; i < sizeof releases / sizeof releases[0]; i++)
        if (releases[i].op == op) {
            uint32_t h = r_u32(&r), e = releases[i].has_e ? r_u32(&r) : 0;
            if (r.err) goto done;
            obj_t *o = h_get(h, releases[i].kind);
            if (!o) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "release of an unknown handle")); goto done; }
            h_free(o); w_u8(&body, 1); w_u32(&body, 0);
            goto done;
        }
    for (size_t i = 0; i < sizeof creators / sizeof creators[0]; i++)
        if (creators[i].op == op) {
            uint32_t e = r_u32(&r);
            if (!r.err) reply_handle(&body, h_new(creators[i].kind), e, "handle table full");
            goto done;
        }

    switch (op) {
    case 1: { /* CreateError(u32) -> ok [H] */
        r_u32(&r); if (r.err) break;
        obj_t *o = h_new(K_ERROR);
        if (!o) { w_u8(&body, 0); break; }
        w_u8(&body, 1); w_u32(&body, o->id); break;
    }
    case 3: case 4: case 5: case 6: { /* error code / category / subcode / parameter count */
        uint32_t h = r_u32(&r); if (r.err) break;
        obj_t *o = h_get(h, K_ERROR);
        int32_t v = !o ? 0 : op == 3 ? o->code : op == 4 ? (o->code ? o->category : 0) : op == 5 ? o->subcode : 0;
        w_i32(&body, v); break;
    }
    case 9: case 10: { r_u32(&r); if (!r.err) w_u16(&body, 160); break; } /* max lengths */
    case 11: { uint32_t h = r_u32(&r); if (r.err) break; obj_t *o = h_get(h, K_ERROR);
        w_str(&body, o && o->detail[0] ? o->detail : NULL); break; }
    case 12: { /* identity create: bytes E -> ok [H] */
        uint32_t n; r_bytes(&r, &n); uint32_t e = r_u32(&r); if (r.err) break;
        if (n == 0) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "empty identity")); break; }
        reply_handle(&body, h_new(K_IDENTITY), e, "handle table full"); break;
    }
    case 18: case 112: { /* host context: apply transport (18) / identity (112): H H E -> u8 */
        uint32_t h = r_u32(&r), t = r_u32(&r), e = r_u32(&r); if (r.err) break;
        obj_t *host = h_get(h, K_HOST);
        if (!host || !h_get(t, K_IDENTITY)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad host or identity handle")); break; }
        host->transport = t; w_u8(&body, 1); break;
    }
    case 20: case 21: { /* host name / host type of a host context */
        uint32_t h = r_u32(&r); if (r.err) break; obj_t *host = h_get(h, K_HOST);
        w_str(&body, host ? (op == 20 ? host->name : host->type) : NULL); break;
    }
    case 27: { /* list count: H E -> ok [u32]; nothing was ever granted, so every list is empty */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break;
        if (!h_get(h, K_LIST)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a list handle")); break; }
        w_u8(&body, 1); w_u32(&body, 0); break;
    }
    case 28: { /* list item: H u32 E -> ok [H] */
        r_u32(&r); r_u32(&r); uint32_t e = r_u32(&r); if (r.err) break;
        w_u8(&body, (uint8_t)fail(e, ERR_INDEX_OUT_OF_BOUND, "the list is empty")); break;
    }
    case 35: case 36: { /* host name (35) / host type (36): H str E -> u8 */
        uint32_t h = r_u32(&r); char *s = r_str(&r); uint32_t e = r_u32(&r);
        if (r.err) { free(s); break; }
        obj_t *host = h_get(h, K_HOST);
        if (!host) { free(s); w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a host handle")); break; }
        char **slot = op == 35 ? &host->name : &host->type;
        free(*slot); *slot = s; w_u8(&body, 1); break;
    }
    case 39: { /* ProcessCapabilityResponse: host transport response source E -> u8 */
        uint32_t h = r_u32(&r), t = r_u32(&r), resp = r_u32(&r), src = r_u32(&r), e = r_u32(&r); if (r.err) break;
        (void)t;
        if (!h_get(h, K_HOST) || !h_get(resp, K_RESPONSE) || !h_get(src, K_SOURCE)) {
            w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad handle")); break; }
        w_u8(&body, 1); break; /* the stand-in's responses carry no grants: nothing is stored */
    }
    case 40: { /* CreateTimeMonitor: H H u32 u32 E -> u8 */
        uint32_t h = r_u32(&r); r_u32(&r); uint32_t tol = r_u32(&r), fr = r_u32(&r), e = r_u32(&r); if (r.err) break;
        obj_t *host = h_get(h, K_HOST);
        if (!host) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a host handle")); break; }
        host->monitor = 1; host->tolerance = tol; host->frequency = fr; w_u8(&body, 1); break;
    }
    case 41: { uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break; obj_t *host = h_get(h, K_HOST);
        if (!host) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a host handle")); break; }
        host->monitor = 0; w_u8(&body, 1); break; }
    case 42: { /* QueryTimeMonitor: H E -> ok [u8 detected]; the stand-in keeps no clock history */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break;
        if (!h_get(h, K_HOST)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a host handle")); break; }
        w_u8(&body, 1); w_u8(&body, 0); break;
    }
    case 44: case 283: { /* GenerateCapabilityRequest: host transport [source] request E -> ok [bytes] */
        uint32_t h = r_u32(&r), t = r_u32(&r), src = op == 283 ? r_u32(&r) : 0, q = r_u32(&r), e = r_u32(&r);
        if (r.err) break;
        obj_t *host = h_get(h, K_HOST), *req = h_get(q, K_REQUEST), *so = op == 283 ? h_get(src, K_SOURCE) : NULL;
        if (!host || !h_get(t, K_IDENTITY) || !req || (op == 283 && !so)) {
            w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad handle")); break; }
        buf_t cr = { 0 };
        build_request(&cr, host, req, so ? so->instance : 0);
        w_u8(&body, 1); w_bytes(&body, cr.p, (uint32_t)cr.n); free(cr.p); break;
    }
    case 47: { /* add source to collection: Hcoll Hsrc E -> u8 */
        uint32_t c = r_u32(&r), s = r_u32(&r), e = r_u32(&r); if (r.err) break;
        obj_t *so = h_get(s, K_SOURCE);
        if (!h_get(c, K_COLLECTION) || !so) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad collection or source handle")); break; }
        so->collection = c; w_u8(&body, 1); break;
    }
    case 50: case 265: { /* LoadFeatures(source) / GetFeatures(response): H E -> ok [H list], always empty */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break;
        if (!h_get(h, op == 50 ? K_SOURCE : K_RESPONSE)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad handle")); break; }
        reply_handle(&body, h_new(K_LIST), e, "handle table full"); break;
    }
    case 96: case 260: { /* status item: H u32 E -> ok [i32 str i32]; lists are empty */
        r_u32(&r); r_u32(&r); uint32_t e = r_u32(&r); if (r.err) break;
        w_u8(&body, (uint8_t)fail(e, ERR_INDEX_OUT_OF_BOUND, "no status")); break;
    }
    case 119: case 259: { /* status count: H E -> ok [u32] */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break;
        if (!h_get(h, op == 119 ? K_STATUSLIST : K_RESPONSE)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad handle")); break; }
        w_u8(&body, 1); w_u32(&body, 0); break;
    }
    case 102: case 240: { r_u32(&r); if (!r.err) w_str(&body, NULL); break; } /* correlation id / server name */
    case 103: { /* server URIs of a response: none given */
        r_u32(&r); r_u32(&r); if (r.err) break;
        w_u8(&body, 1); w_str(&body, NULL); w_str(&body, NULL); break;
    }
    case 104: { /* UUID of a response: empty */
        r_u32(&r); r_u32(&r); if (r.err) break;
        w_u8(&body, 1); w_bytes(&body, NULL, 0); break;
    }
    case 267: { /* server id of a response: none ("no data" code, which the caller tolerates) */
        r_u32(&r); uint32_t e = r_u32(&r); if (r.err) break;
        w_u8(&body, (uint8_t)fail(e, ERR_ITEM_NOT_FOUND, "no server id in the response")); break;
    }
    case 266: { r_u32(&r); r_u32(&r); if (r.err) break; w_u8(&body, 1); w_u32(&body, 0); w_u32(&body, 0); break; }
    case 242: case 243: case 244: { r_u32(&r); if (!r.err) w_u8(&body, 0); break; }
    case 249: case 251: { r_u32(&r); if (!r.err) w_u32(&body, 0); break; }
    case 230: case 231: case 299: { r_u32(&r); if (!r.err) w_u32(&body, 0); break; } /* no dictionary / VM info / host ids */
    case 278: { uint32_t h = r_u32(&r); if (r.err) break; (void)h; w_i32(&body, 0); break; }
    case 170: case 171: { /* SetHostId / SetStoragePath: str E -> u8 */
        char *s = r_str(&r); uint32_t e = r_u32(&r);
        if (r.err) { free(s); break; }
        if (!s || !*s) { free(s); w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "empty value")); break; }
        if (op == 171) {
            struct stat st;
            if ((stat(s, &st) != 0 || !S_ISDIR(st.st_mode)) && mkdir(s, 0700) != 0) {
                free(s); w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "storage folder cannot be made")); break; }
        }
        char **slot = op == 170 ? &host_id : &storage_path;
        free(*slot); *slot = s; w_u8(&body, 1); break;
    }
    case 172: { r_u8(&r); break; } /* VM detection on/off: nothing to detect here */
    case 175: { /* GetMessageType: bytes E -> ok [i32] */
        uint32_t n; const uint8_t *d = r_bytes(&r, &n); r_u32(&r); if (r.err) break;
        size_t m = strlen(RESPONSE_MAGIC);
        int32_t t = (d && n >= m && memcmp(d, RESPONSE_MAGIC, m) == 0) ? MT_CAPABILITY_RESPONSE : MT_UNKNOWN;
        w_u8(&body, 1); w_i32(&body, t); break;
    }
    case 177: w_u32(&body, 2023); break; /* major */
    case 178: w_u32(&body, 9); break;    /* minor */
    case 179: w_u32(&body, 0); break;    /* build */
    case 182: w_u32(&body, 0); break;    /* revision */
    case 183: w_u32(&body, 0); break;    /* flags */
    case 184: w_i32(&body, 2023); w_i32(&body, 9); w_i32(&body, 0); w_str(&body, "0");
              w_str(&body, "stand-in"); w_i32(&body, 0); break;
    case 256: { /* CreateRequestResponseHandle: transport bytes statuslist E -> ok [H] */
        uint32_t t = r_u32(&r), n; const uint8_t *d = r_bytes(&r, &n); uint32_t sl = r_u32(&r), e = r_u32(&r);
        if (r.err) break;
        size_t m = strlen(RESPONSE_MAGIC);
        if (!h_get(t, K_IDENTITY) || !h_get(sl, K_STATUSLIST)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "bad handle")); break; }
        if (!d || n < m || memcmp(d, RESPONSE_MAGIC, m) != 0) {
            w_u8(&body, (uint8_t)fail(e, ERR_CAPABILITY_RESPONSE_TYPE_INVALID, "not a capability response")); break; }
        reply_handle(&body, h_new(K_RESPONSE), e, "handle table full"); break;
    }
    case 280: case 281: { /* server / trusted-storage source: transport i32 instance E -> ok [H] */
        uint32_t t = r_u32(&r); int32_t inst = r_i32(&r); uint32_t e = r_u32(&r); if (r.err) break;
        if (!h_get(t, K_IDENTITY)) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not an identity handle")); break; }
        obj_t *o = h_new(K_SOURCE);
        if (o) o->instance = inst;
        reply_handle(&body, o, e, "handle table full"); break;
    }
    case 282: { /* instance of a source: H E -> ok [i32] */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break;
        obj_t *o = h_get(h, K_SOURCE);
        if (!o) { w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a source handle")); break; }
        w_u8(&body, 1); w_i32(&body, o->instance); break;
    }
    case 305: w_u8(&body, 0); break; /* containerized */
    case 310: w_u8(&body, 0); break; /* VM type */
    case 309: { /* host ids of a feature: no feature exists */
        uint32_t h = r_u32(&r), e = r_u32(&r); if (r.err) break; (void)h;
        w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a feature handle")); break;
    }
    case 308: { /* feature read: no feature exists */
        r_u32(&r); r_u32(&r); r_u8(&r); uint32_t e = r_u32(&r); if (r.err) break;
        w_u8(&body, (uint8_t)fail(e, ERR_BAD_PARAM, "not a feature handle")); break;
    }
    default: known = 0;
    }

done:
    if (!known) {
        w_u16(out, PE_UNKNOWN_FUNCTION); w_str(out, "opcode not provided by the stand-in engine");
    } else if (r.err) {
        w_u16(out, (uint16_t)r.err); w_str(out, "malformed request");
    } else {
        w_u16(out, PE_OK); b_raw(out, body.p, body.n);
    }
    free(body.p);
}

/* ---- envelope ---- */
static int error_reply(uint8_t *b, int size, uint16_t sid, uint16_t category, const char *detail) {
    size_t n = detail ? strlen(detail) + 1 : 0;
    if ((size_t)size < 10 + n) n = size >= 10 ? (size_t)size - 10 : 0;
    if (size < 10) return 1;
    put16(b, 0); put16(b + 2, sid); put16(b + 4, category); put32(b + 6, (uint32_t)n);
    if (n) { memcpy(b + 10, detail, n - 1); b[10 + n - 1] = 0; }
    return 0;
}

static int marshall_locked(void *vbuf, int size) {
    uint8_t *b = vbuf;
    if (!b || size < 16) return 1;
    uint16_t msg = get16(b);

    if (msg == MSG_OPEN) {
        /* u16 1, u16 0, u16 type, u16 options, u32 token, u32 n, data, u32 n, payload */
        uint16_t type = get16(b + 4), options = get16(b + 6); uint32_t token = get32(b + 8);
        uint32_t dn = get32(b + 12);
        if ((uint64_t)16 + dn + 4 > (uint64_t)size) return error_reply(b, size, 0, 5, "open request is cut short");
        uint32_t pn = get32(b + 16 + dn);
        if ((uint64_t)20 + dn + pn > (uint64_t)size) return error_reply(b, size, 0, 5, "open request is cut short");
        if (type != 1) { put16(b, 0); put16(b + 2, 0); put16(b + 4, 2); put32(b + 6, token); return 0; }
        if (options != 1) { put16(b, 0); put16(b + 2, 0); put16(b + 4, 3); put32(b + 6, token); put32(b + 10, 0); return 0; }
        rd_t r = { b + 20 + dn, pn, 0, 0 };
        uint32_t sv = r_u32(&r), mv = r_u32(&r);
        if (r.err || sv != INTERFACE_VERSION || mv != INTERFACE_VERSION) {
            put16(b, 0); put16(b + 2, 0); put16(b + 4, 1); put32(b + 6, token); put16(b + 10, 1); return 0; }
        int slot = -1;
        for (int i = 0; i < MAX_SESS; i++) if (!sessions[i]) { slot = i; break; }
        if (slot < 0) return error_reply(b, size, 0, 5, "too many open sessions");
        uint16_t sid = next_sid;
        next_sid = next_sid == 0xFFFF ? 1 : next_sid + 1;
        sessions[slot] = sid;
        put16(b, MSG_OK); put16(b + 2, 0); put32(b + 4, token); put16(b + 8, 0); put16(b + 10, sid); put32(b + 12, 0);
        return 0;
    }

    uint16_t sid = get16(b + 2);
    int si = sess_find(sid);
    if (msg != MSG_CALL && msg != MSG_CLOSE && msg != MSG_COLLECT) return error_reply(b, size, sid, 5, "unknown message type");
    if (si < 0) return error_reply(b, size, sid, 4, NULL);

    if (msg == MSG_CLOSE) {
        for (int i = 0; i < MAX_SESS; i++)
            if (pending[i].used && pending[i].sid == sid) { free(pending[i].reply.p); memset(&pending[i], 0, sizeof pending[i]); }
        sessions[si] = 0;
        put16(b, MSG_OK); put16(b + 2, sid);
        return 0;
    }

    if (msg == MSG_COLLECT) {
        uint16_t cid = get16(b + 4);
        for (int i = 0; i < MAX_SESS; i++) {
            if (!pending[i].used || pending[i].sid != sid || pending[i].cid != cid) continue;
            buf_t *rp = &pending[i].reply;
            if ((uint64_t)8 + rp->n > (uint64_t)size) return error_reply(b, size, sid, 5, "collect buffer still too small");
            put16(b, MSG_OK); put16(b + 2, sid); put32(b + 4, (uint32_t)rp->n); memcpy(b + 8, rp->p, rp->n);
            free(rp->p); memset(&pending[i], 0, sizeof pending[i]);
            return 0;
        }
        return error_reply(b, size, sid, 5, "no such collect id");
    }

    /* CALL: u16 3, u16 sid, u32 len, TLV payload */
    uint32_t len = get32(b + 4);
    if ((uint64_t)8 + len > (uint64_t)size) return error_reply(b, size, sid, 5, "call request is cut short");
    buf_t out = { 0 };
    dispatch(b + 8, len, &out);
    if ((uint64_t)8 + out.n <= (uint64_t)size) {
        put16(b, MSG_OK); put16(b + 2, sid); put32(b + 4, (uint32_t)out.n); memcpy(b + 8, out.p, out.n);
        free(out.p);
        return 0;
    }
    /* The reply does not fit: keep it and ask the caller to collect it with a larger buffer. */
    int slot = -1;
    for (int i = 0; i < MAX_SESS; i++) if (!pending[i].used) { slot = i; break; }
    if (slot < 0) { free(out.p); return error_reply(b, size, sid, 5, "too many pending replies"); }
    pending[slot].used = 1; pending[slot].sid = sid; pending[slot].cid = next_cid; pending[slot].reply = out;
    next_cid = next_cid == 0xFFFF ? 1 : next_cid + 1;
    put16(b, MSG_MORE); put16(b + 2, sid); put16(b + 4, pending[slot].cid); put32(b + 6, (uint32_t)(8 + out.n));
    return 0;
}

/* The C# side locks per channel only; several channels may call at once. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

__attribute__((visibility("default"))) int marshall(void *buf, int size) {
    pthread_mutex_lock(&lock);
    int rc = marshall_locked(buf, size);
    pthread_mutex_unlock(&lock);
    return rc;
}
