/*
 * Fetches definition records of one GenelTanim kind that match a search string, using the same
 * check, request and envelope steps as the other list methods.
 */
using LorveRio;
using VelvoRio.Models;
using Newtonsoft.Json;
using RO.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RO.Provider
{
    public class ManagerTanim : BaseManager
    {
        public ManagerTanim(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
        {
        }
        public async Task<List<tb_tanim>> GetList(GenelTanim Tip, string search)
        {
            List<tb_tanim> Data = new List<tb_tanim>();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    HttpClient Client = await ClientBaglan();
                    // The kind travels as the enum's integer value and the search is URL-encoded.
                    // When Status is false, IsSuccess turns false but Message is not updated.
                    MobileResult Donut = JsonConvert.DeserializeObject<MobileResult>(await Client.GetStringAsync($"{ApiUrl}tellavia/gettanimlist?tipi={(int)Tip}&search={System.Net.WebUtility.UrlEncode(search)}"));
                    IsSuccess = Donut.Status;
                    if (Donut.Status)
                    {
                        Data = JsonConvert.DeserializeObject<List<tb_tanim>>(Donut.Data.ToString());
                    }
                }
                catch (Exception Hata)
                {
                    IsSuccess = false;
                    Message = Hata.Message;
                }
            }
            // The list stays empty when the connectivity check or the request fails.
            return Data;
        }
    }
}
