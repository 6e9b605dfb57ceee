/*
 * Fetches stock records from the server that match a search string. It first runs InternetKontrol,
 * then a GET whose MobileResult envelope sets IsSuccess. A failure at any step leaves the list
 * empty, and for exceptions it puts the error text in Message.
 */
using VelvoRio.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RO.Provider
{
    public class ManagerStok : BaseManager
    {
        
        public ManagerStok(tb_kullanici kullanici, ClsSube Sube) : base(kullanici,Sube)
        {
           
        }
        public async Task<List<m_tb_stok>> GetList(string search)
        {
            List<m_tb_stok> Data = new List<m_tb_stok>();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    HttpClient Client = await ClientBaglan();
                   
                    // The search is URL-encoded, so an empty string still builds a valid request
                    // with an empty search parameter.
                    MobileResult Donut = JsonConvert.DeserializeObject<MobileResult>(await Client.GetStringAsync($"{ApiUrl}tellavia/getstoklist?search={System.Net.WebUtility.UrlEncode(search)}"));
                    IsSuccess = Donut.Status;
                    if (Donut.Status)
                    {
                        // When Status is false, IsSuccess turns false but Message is not updated.
                        Data = JsonConvert.DeserializeObject<List<m_tb_stok>>(Donut.Data.ToString());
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
