/*
 * Reads an address list from the server. `GetList` first requires the server check in
 * `InternetKontrol` to pass. If it fails, an empty list comes back and `Message` holds that
 * check's text. A reply whose `Status` is false also yields an empty list, with `Message` left
 * unchanged.
 */
using VelvoRio.Models;
using VelvoRio.Modelss;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RO.Provider
{
	internal class ManagerAdres : BaseManager
	{
		public ManagerAdres(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
		{

		}
		public async Task<List<te_adres_g>> GetList(AdresT Tip,int referans,string search)
		{
			List<te_adres_g> Data = new List<te_adres_g>();
			await InternetKontrol(true);
			if (IsSuccess)
			{
				try
				{
					// Example: `Tip` with value 2, `referans` 5 and search "a b" give
					// "...getadreslist?tipi=2&referansno=5&search=a+b". `UrlEncode` turns the
					// space into "+".
					string s = string.Format("{0}tellavia/getadreslist?tipi={1}&referansno={2}&search={3}", ApiUrl, (int)Tip, referans, System.Net.WebUtility.UrlEncode(search));
					var Result = await (await ClientBaglan()).GetStringAsync(s);
					var MobilRes = Newtonsoft.Json.JsonConvert.DeserializeObject<MobileResult>(Result);
					// Assignment inside the condition, so `IsSuccess` mirrors the reply's
					// `Status`.
					if (IsSuccess = MobilRes.Status)
					{
						Data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<te_adres_g>>(MobilRes.Data.ToString());
					}
				}
				catch (Exception ex)
				{
					IsSuccess = false;
					Message = ex.Message;
				}
			}
			return Data;
		}
	}
}
