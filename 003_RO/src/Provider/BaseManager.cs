/*
 * Base class for the managers. It holds a user, a `Sube` and two SQLite connections, which are
 * opened and given their tables in the constructor. It also holds an `IsSuccess`/`Message` pair
 * that every check and request overwrites. `ApiUrl` builds the server root from `Sube`.
 * `InternetKontrol` checks the device network and can optionally ping the server. `ClientBaglan`
 * gives a fresh `HttpClient` with the common headers. Subclasses call `InternetKontrol` first and
 * read `IsSuccess` before issuing their own requests.
 */
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using SQLite;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace RO.Provider
{
    public class BaseManager
    {
        public string ApiUrl => "http://" + Sube.IP + ":" + Sube.Port + "/" + (Sube.IP == VallavexAppL.DemoSunucuIP ? "demo_api" : "ws_api") + "/";
        public event EventHandler<string> ChangedMessage = delegate { };
        /// <summary>
        /// `IsSuccess` and `Message` carry the outcome of the last call, and every call overwrites
        /// both. Read them right after awaiting the call they describe.
        /// </summary>
        public bool IsSuccess { get; set; }
        public SQLiteConnection DbCon { get; set; }
        public SQLiteConnection AyarDbCon { get; set; }
        public tb_kullanici Kullanici { get; set; }
        public ClsSube Sube { get; set; }
        public string Message { get; set; } = "";
        public BaseManager(tb_kullanici kullanici, ClsSube Sube)
        {
            Kullanici = kullanici;
            this.Sube = Sube;
            // Makes sure the main database file exists before the connection opens. `Dispose`
            // releases the handle returned by `File.Create` so SQLite can open the file.
            if (!System.IO.File.Exists(VallavexAppL.DbPath))
            {
                System.IO.File.Create(VallavexAppL.DbPath).Dispose();
            }
            // In sqlite-net the `true` argument stores `DateTime` values as ticks. Both
            // connections must keep the same setting to read each other's dates consistently.
            DbCon = new SQLiteConnection(VallavexAppL.DbPath, true);
            AyarDbCon = new SQLiteConnection(VallavexAppL.AyarDbPath, true);
            // Runs only after both connections are assigned, because it uses both. `CreateTable`
            // creates a missing table and leaves an existing one in place, so constructing many
            // managers is harmless.
            CreateAllTable();
        }
        /// <summary>
        /// Each call builds a new client with no timeout set. The result is wrapped in an already
        /// completed `Task`, so awaiting it never yields.
        /// </summary>
        public Task<System.Net.Http.HttpClient> ClientBaglan()
        {
            System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();
            Client.DefaultRequestHeaders.Add("Accept", "Application/json");
            if (Sube != null)
            {
                Client.DefaultRequestHeaders.Add("posno", Sube.PosNo.StrX());
            }
            return Task.FromResult(Client);
        }
        /// <summary>
        /// If there is no network, `IsSuccess` is false. If `SunucuKontrol` is false, it reports
        /// success without contacting the server. Otherwise it GETs "tellavia/control" with a 15 s
        /// timeout. Timeouts, non-success HTTP codes and unparsable JSON all land in the catch
        /// block.
        /// </summary>
        public async Task InternetKontrol(bool SunucuKontrol = false, bool lisanscontrol = false)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    if (SunucuKontrol)
                    {
                        using System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();
                        Client.DefaultRequestHeaders.Add("Accept", "Application/json");
                        Client.Timeout = TimeSpan.FromSeconds(15);
                        if (Sube != null)
                        {
                            Client.DefaultRequestHeaders.Add("posno", Sube.PosNo.StrX());
                        }
                        if (Kullanici != null)
                        {
                            Client.DefaultRequestHeaders.Add("kullanicino", Kullanici.kullanicino.StrX());
                        }
                        string Result = await Client.GetStringAsync(ApiUrl + "tellavia/control");
                        var Res = Newtonsoft.Json.JsonConvert.DeserializeObject<MobileResult>(Result);
                        // The server counts as reachable if either flag in the reply is true.
                        if (Res.Success || Res.Status)
                        {
                            IsSuccess = true;
                            Message = "";
                            return;
                        }
                        IsSuccess = false;
                        Message = "Sunucu Bağlantısı Kurulurken Hata Oluştu";
                        return;
                    }
                    IsSuccess = true;
                    Message = "";
                    return;
                }
                catch (Exception)
                {
                    IsSuccess = false;
                    Message = "Sunucu ile bağlantı kurulamadı";
                }
            }
            else
            {
                IsSuccess = false;
                Message = "İnternet Bağlantınız Bulunmamaktadır";
            }
        }
        void CreateAllTable()
        {
            DbCon.CreateTable<tb_kullanici>();
            DbCon.CreateTable<m_te_fis_detay>();
            AyarDbCon.CreateTable<tb_kullanici>();
            AyarDbCon.CreateTable<MdlYazici>();
        }
    }
}
