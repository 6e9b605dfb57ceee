// Stand-in, written from this project's own callers, for three outside servers on one port:
//  - the firm's web service ({ws_api|demo_api}/tellavia/..., called by 003_RO/src/Provider/Manager*.cs),
//  - the maker's licence/setup service (vallavex_lapi/mobil/..., called by VallavexAppL),
//  - the two download hosts (design templates {firma_kodu}/{name}.frz, update file raviapk/...apk,
//    called by FunctionAnimation), served from the files/ folder.
// Data is seeded from seed.json and held in memory; every answer is a MobileResult.
// Run: dotnet run --project stubs/WsApi [-- --urls http://127.0.0.1:5080]
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");
var app = builder.Build();

var dir = AppContext.BaseDirectory;
var db = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "seed.json")), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
JsonArray T(string name) => db[name].AsArray();
var fisler = new List<Fis>();
int sonFisno = 0;
long sonAref = 0;
var J = new JsonSerializerOptions { PropertyNamingPolicy = null, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

// Answers are serialized inside the lock, so no request sees another one's half-done change.
IResult Cevap(bool status, bool result, bool success, string mesaj, object data) =>
    Results.Text(JsonSerializer.Serialize(new { Status = status, Result = result, Success = success, Message = mesaj, Data = data }, J), "application/json; charset=utf-8");
IResult Ok(object data) => Cevap(true, true, true, "", data);
IResult Hata(string mesaj) => Cevap(false, false, false, mesaj, null);
IResult Kilitli(Func<IResult> f) { lock (db) return f(); }

// Stores a document (header = first row with dr_tip 10, the rest its lines; kisino for aid) under a new
// fisno; a header carrying the fisno of a saved document of the same tipi (the app's edit) replaces it.
int Kaydet(JsonArray satirlar, int kisino)
{
    var rows = satirlar.Select(r => r.DeepClone().AsObject()).ToList();
    var bas = rows.FirstOrDefault(r => I(r, "dr_tip") == 10) ?? rows[0];
    int tipi = I(bas, "tipi"), eskiNo = I(bas, "fisno");
    var eski = fisler.FirstOrDefault(f => eskiNo > 0 && f.fisno == eskiNo && f.tipi == tipi);
    int fisno = eski?.fisno ?? ++sonFisno;
    foreach (var r in rows) { r["fisno"] = fisno; r["arefno"] = ++sonAref; }
    if (eski != null) fisler.Remove(eski);
    fisler.Add(new Fis(fisno, tipi, bas, rows.Where(r => r != bas).ToList(), kisino > 0 ? kisino : eski?.kisino ?? 0));
    return fisno;
}
// The donor of the document, or a cari built from the aided person.
JsonObject Cari(Fis f)
{
    int carino = I(f.bas, "carino");
    var c = T("cariler").FirstOrDefault(x => carino > 0 && I(x, "carino") == carino);
    if (c != null) return c.DeepClone().AsObject();
    var k = T("kisiler").FirstOrDefault(x => f.kisino > 0 && I(x["Kisi"], "kisino") == f.kisino)?["Kisi"];
    if (k == null) return null;
    return new JsonObject { ["carino"] = 0, ["cari_kodu"] = S(k, "tc_kimlikno"), ["cari_unvani"] = S(k, "adi") + " " + S(k, "soyadi"), ["tc_kimlikno"] = S(k, "tc_kimlikno"), ["kart_tip"] = 0 };
}
JsonObject Baslik(Fis f)
{
    var b = f.bas.DeepClone().AsObject();
    var c = Cari(f);
    b["cari_kodu"] = c == null ? "" : S(c, "cari_kodu");
    b["cari_unvani"] = c == null ? "" : S(c, "cari_unvani");
    var u = T("kullanicilar").FirstOrDefault(x => I(x, "kullanicino") == I(f.bas, "ekleyen"));
    if (u != null) b["kullanici_adiE"] = S(u, "adi") + " " + S(u, "soyadi");
    return b;
}

// The firm's web service, the same under both roots.
foreach (var kok in new[] { "/ws_api/tellavia", "/demo_api/tellavia" })
{
    var g = app.MapGroup(kok);
    g.MapGet("/control", () => Ok(null));
    g.MapGet("/getkullanici", () => Kilitli(() => Ok(T("kullanicilar"))));
    g.MapGet("/getcarilist", (HttpRequest q) => Kilitli(() =>
        Ok(T("cariler").Where(c => I(c, "kart_tip") == Qi(q, "tipi") && Has(Q(q, "search"), S(c, "cari_unvani"), S(c, "cari_kodu"))).ToList())));
    g.MapPost("/bagisci-kayit", ([FromBody] JsonNode body) => Kilitli(() =>
    {
        var cari = body?["Bagisci"]?.DeepClone().AsObject();
        if (cari == null || S(cari, "cari_unvani") == "") return Hata("Bağışçı Ünvanı Giriniz!");
        int carino = T("cariler").Select(c => I(c, "carino")).DefaultIfEmpty(0).Max() + 1;
        cari["carino"] = carino;
        if (S(cari, "cari_kodu") == "") cari["cari_kodu"] = $"B{carino:D4}";
        var adres = body["Adres"]?.DeepClone().AsObject();
        if (adres != null)
        {
            adres["refno"] = carino;
            if (S(cari, "telefon_cep") == "") cari["telefon_cep"] = S(adres, "telefon_cep");
            T("cari_adresler").Add(adres);
        }
        T("cariler").Add(cari);
        return Ok(carino);
    }));
    g.MapGet("/getstoklist", (HttpRequest q) => Kilitli(() =>
        Ok(T("stoklar").Where(s => Has(Q(q, "search"), S(s, "stok_adi"), S(s, "stok_kodu"))).ToList())));
    g.MapGet("/gettanimlist", (HttpRequest q) => Kilitli(() =>
        Ok(T("tanimlar").Where(t => I(t, "reftip") == Qi(q, "tipi") && Has(Q(q, "search"), S(t, "aciklama"), S(t, "refkodu"))).ToList())));
    // tipi is the level of the entries listed (AdresT), referansno the arefno of the entry above them.
    g.MapGet("/getadreslist", (HttpRequest q) => Kilitli(() =>
        Ok(T("adresler").Where(a => I(a, "arefno_b") == Qi(q, "referansno") && I(a, "tipi") == Qi(q, "tipi")
            && Has(Q(q, "search"), S(a, "aciklama"), S(a, "kodu"))).ToList())));
    g.MapGet("/getkisi", (HttpRequest q) => Kilitli(() =>
        Ok(T("kisiler").FirstOrDefault(k => Q(q, "tc") != "" && S(k["Kisi"], "tc_kimlikno") == Q(q, "tc")))));
    g.MapPost("/te_fis_detay_kayit", ([FromBody] JsonNode body) => Kilitli(() =>
        body is JsonArray a && a.Count > 0 ? Ok(Kaydet(a, 0)) : Hata("Kaydedilecek satır yok.")));
    // ManagerBagis sends {Satirlar, Kisi, Basvuru, Adres, Kimlik}, ManagerYardim {Olay, Kisi, Bsv, Adrs, Kmlk}.
    g.MapPost("/yardim_kayit", ([FromBody] JsonNode body) => Kilitli(() =>
    {
        var satirlar = (body?["Satirlar"] ?? body?["Olay"]) as JsonArray;
        var kisi = body?["Kisi"]?.DeepClone().AsObject();
        string tc = S(kisi, "tc_kimlikno");
        if (satirlar == null || satirlar.Count == 0) return Hata("Kaydedilecek satır yok.");
        if (tc.Length != 11) return Hata("Geçerli Bir TC Kimlik Numarası Giriniz!");
        var basvuru = (body["Basvuru"] ?? body["Bsv"])?.DeepClone().AsObject() ?? new JsonObject();
        var adres = (body["Adres"] ?? body["Adrs"])?.DeepClone().AsObject() ?? new JsonObject();
        var kimlik = (body["Kimlik"] ?? body["Kmlk"])?.DeepClone().AsObject() ?? new JsonObject();
        var kisiler = T("kisiler");
        var eski = kisiler.FirstOrDefault(k => S(k["Kisi"], "tc_kimlikno") == tc);
        int kisino = eski != null ? I(eski["Kisi"], "kisino") : kisiler.Select(k => I(k["Kisi"], "kisino")).DefaultIfEmpty(0).Max() + 1;
        int basvuruno = kisiler.Select(k => I(k["Basvuru"], "basvuruno")).DefaultIfEmpty(0).Max() + 1;
        kisi["kisino"] = kisino;
        adres["refno"] = kisino;
        basvuru["basvuruno"] = basvuruno;
        basvuru["kisino"] = kisino;
        kimlik["tc_kimlikno"] = tc;
        kimlik["arefno"] = eski != null ? I(eski["Kimlik"], "arefno") : kisiler.Select(k => I(k["Kimlik"], "arefno")).DefaultIfEmpty(0).Max() + 1;
        if (eski != null) kisiler.Remove(eski);
        kisiler.Add(new JsonObject { ["Kisi"] = kisi, ["IRAdres"] = adres, ["Kimlik"] = kimlik, ["Basvuru"] = basvuru });
        foreach (var r in satirlar) r["basvuruno"] = basvuruno;
        return Ok(Kaydet(satirlar, kisino));
    }));
    g.MapGet("/getlist", (HttpRequest q) => Kilitli(() =>
    {
        int tipi = Qi(q, "tipi"), pesin = Q(q, "pesin") == "" ? -1 : Qi(q, "pesin");
        return Ok(fisler.Where(f => f.tipi == tipi && (pesin == -1 || I(f.bas, "pesin") == pesin)).OrderByDescending(f => f.fisno).Select(Baslik).ToList());
    }));
    g.MapGet("/get", (HttpRequest q) => Kilitli(() =>
    {
        var f = fisler.FirstOrDefault(x => x.tipi == Qi(q, "tipi") && x.fisno == Qi(q, "fisno"));
        if (f == null) return Hata("Fiş bulunamadı.");
        var stoknolar = f.det.Select(d => I(d, "stokno")).ToHashSet();
        // m_tb_stok.Tipi is the pricing code the app reads: 771 (purchase) for donations, 761 (sale) for aid.
        int fiyatTip = f.tipi is 804 or 806 ? 771 : 761;
        var stokL = T("stoklar").Where(s => stoknolar.Contains(I(s, "stokno"))).Select(s => { var c = s.DeepClone(); c["Tipi"] = fiyatTip; return c; }).ToList();
        return Ok(new { _car = Cari(f), _bas = Baslik(f), _det = f.det, _stokL = stokL, tipi = f.tipi });
    }));
}

// The maker's licence/setup service.
// lisans-control always refuses, whatever it is sent ("-1": no licence).
app.MapPost("/vallavex_lapi/mobil/lisans-control", () => Cevap(true, false, true, "-1", null));
app.MapGet("/vallavex_lapi/mobil/online-kurulum", (HttpRequest q) => Kilitli(() =>
{
    var firma = T("firmalar").FirstOrDefault(x => Q(q, "firma_kodu") != "" && Low(S(x, "FirmaKodu")) == Low(Q(q, "firma_kodu")))?.DeepClone();
    // The firm's service is this stand-in, on whatever port it listens.
    if (firma != null) firma["Port"] = q.HttpContext.Connection.LocalPort.ToString();
    return firma == null ? Cevap(true, false, true, "Firma Kodu Bulunamadı.", null) : Ok(firma);
}));

// The download hosts: files/{firma_kodu}/{name}.frz and files/raviapk/Vallavex_Tellavia.apk; anything missing is 404.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(dir, "files")), ServeUnknownFileTypes = true, DefaultContentType = "application/octet-stream" });

app.Run();

static string S(JsonNode n, string k) => n?[k]?.ToString() ?? "";
static int I(JsonNode n, string k) => int.TryParse(S(n, k), out var v) ? v : (int)(double.TryParse(S(n, k), System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0);
static string Q(HttpRequest q, string k) => q.Query[k].ToString();
static int Qi(HttpRequest q, string k) => int.TryParse(Q(q, k), out var v) ? v : 0;
// Turkish lower case without culture data: I -> ı, İ -> i.
static string Low(string s) => s.Replace('I', 'ı').Replace('İ', 'i').ToLowerInvariant();
static bool Has(string ara, params string[] alanlar) => string.IsNullOrEmpty(ara) || alanlar.Any(a => Low(a).Contains(Low(ara)));

record Fis(int fisno, int tipi, JsonObject bas, List<JsonObject> det, int kisino);
