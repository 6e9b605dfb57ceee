/*
 * Handles sign-in. It downloads the user list from the server, matches code and password on the
 * device, and stores the matched user in the local settings database so a later start can read it
 * back. YeniGiris writes that table and SonGiris reads it, and the table holds only the user
 * written last. Network outcomes go through IsSuccess and Message, while errors from the local
 * database calls are swallowed.
 */
using LorveRio;
using VelvoRio.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RO.Provider
{
    public class ManagerLogin : BaseManager
    {
        public ManagerLogin(tb_kullanici kullanici, ClsSube Sube) : base(kullanici,Sube)
        {

        }
        /// <summary>
        /// A database error or an empty table yields a new empty tb_kullanici, so the result is
        /// never null.
        /// </summary>
        public tb_kullanici SonGiris()
        {
            tb_kullanici giris = new tb_kullanici();
            try
            {
                giris = AyarDbCon.Query<tb_kullanici>("select * from tb_kullanici").FirstOrDefault();
            }
            catch (Exception)
            {
            }
            if (giris == null) giris = new tb_kullanici();
            return giris;
        }
        public async Task YeniGiris(tb_kullanici kullanici)
        {
            try
            {
                // Task.Run moves the synchronous database calls off the caller's thread, and any
                // error inside is caught and dropped.
                await Task.Run(() =>
                {
                    // Clearing the table before the insert leaves a single row, which is what
                    // SonGiris reads with FirstOrDefault.
                    AyarDbCon.DeleteAll<tb_kullanici>();
                    AyarDbCon.Insert(kullanici);
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns null when no user matches, with IsSuccess false and a message set. Returns a new
        /// empty user when the list could not be fetched. A match is saved locally before it is
        /// returned.
        /// </summary>
        public async Task<tb_kullanici> Get(string kodu,string sifre)
        {
            tb_kullanici Kullanici = new tb_kullanici();
            List<tb_kullanici> Data = await GetList();
            if (IsSuccess)
            {
                // Both kodu and sifre must match exactly; if several users match, the first in
                // server order wins.
                Kullanici = Data.Where(x => x.kodu == kodu && x.sifre == sifre).FirstOrDefault();
                if (Kullanici == null)
                {
                    IsSuccess = false;
                    Message = "Kullanıcı Kodu veya Şifre hatalı.";
                }
                else
                {
                    await YeniGiris(Kullanici);
                }
            }
            return Kullanici;
        }
        public async Task<List<tb_kullanici>> GetList()
        {
            List<tb_kullanici> Data = new List<tb_kullanici>();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    var Client = await ClientBaglan();
                    MobileResult Donut = JsonConvert.DeserializeObject<MobileResult>(await Client.GetStringAsync($"{ApiUrl}tellavia/getkullanici"));
                    // Unlike the other list calls, a false Status here also copies the server's
                    // Message.
                    if (Donut.Status)
                    {
                        Data = JsonConvert.DeserializeObject<List<tb_kullanici>>(Donut.Data.ToString());
                    }
                    else
                    {
                        IsSuccess = false;
                        Message = Donut.Message;
                    }
                }
                catch (Exception Hata)
                {
                    IsSuccess = false;
                    Message = Hata.Message;
                }
            }
            return Data;
        }
    }
}
