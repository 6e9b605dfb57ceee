/*
 * Keeps a single printer setting, a name and an address, in the settings database at
 * VallavexAppL.AyarDbPath. Update replaces whatever is stored with this instance, and Get copies
 * the stored row into this instance. Both methods create the table first, so they also work on a
 * new database. Both return an empty string on success and the exception message on failure
 * instead of throwing.
 */
using SQLite;
using System;
using System.Linq;

namespace VelvoRio.Models
{
    public class MdlYazici
    {
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// False when Address is null or empty, or equals the placeholder text; true for any other
        /// address.
        /// </summary>
        public bool YaziciVarYok
        {
            get
            {
                if (!string.IsNullOrEmpty(Address))
                {
                    if (Address == "Yazıcı Bulunamadı...")
                        return false;
                    else
                        return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// DeleteAll runs before Insert, so the table holds at most this one row. The two steps run
        /// without a transaction, so if Insert throws, the table is left empty and the message is
        /// returned.
        /// </summary>
        public string Update()
        {
            try
            {
                using var d = new SQLiteConnection(VallavexAppL.AyarDbPath);
                d.CreateTable<MdlYazici>();
                d.DeleteAll<MdlYazici>();
                d.Insert(this);
                d.Close();
                return "";
            }
            catch (Exception ex) { return ex.Message; }
        }
        /// <summary>
        /// When the table is empty, the query yields null and Name and Address keep whatever values
        /// they had.
        /// </summary>
        public string Get()
        {
            try
            {
                using var d = new SQLiteConnection(VallavexAppL.AyarDbPath);
                d.CreateTable<MdlYazici>();
                var b = d.Query<MdlYazici>("SELECT * FROM MdlYazici LIMIT 1").FirstOrDefault();
                if (b != null)
                {
                    Name = b.Name;
                    Address = b.Address;
                }
                d.Close();
                return "";
            }
            catch (Exception ex) { return ex.Message; }
        }
    }
}
