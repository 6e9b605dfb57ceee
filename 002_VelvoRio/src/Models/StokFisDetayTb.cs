/*
 * Builds an in-memory table named te_fis_detay for fiche detail rows. Its columns are taken from
 * every property of IRFisDetayTe, found through TypeDescriptor. Five text columns for display
 * names and the user name are then added after them. Nullable property types are unwrapped to
 * their base type, because DataColumn does not accept Nullable<T>.
 */
using Newtonsoft.Json;
using LorveRio;
using SQLite;
using System;
using System.Data;
using System.Xml.Serialization;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace VelvoRio.Models
{
    public class StokFisDetayTb : DataTable
    {
        public StokFisDetayTb()
        {
            TableName = "te_fis_detay";
            StokFisDetayK();
        }
        private void StokFisDetayK()
        {
            // Taking the columns from IRFisDetayTe keeps this table matched to that type. Changing
            // its properties changes the columns, and a nullable property such as int? becomes an
            // int column that accepts DBNull.
            foreach (System.ComponentModel.PropertyDescriptor prop in System.ComponentModel.TypeDescriptor.GetProperties(typeof(IRFisDetayTe)))
                Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

            // If IRFisDetayTe already has a property with one of these names, Columns.Add throws
            // DuplicateNameException and the table cannot be built.
            Columns.Add("stok_adi", typeof(string));
            Columns.Add("birim_kodu", typeof(string));
            Columns.Add("stok_kodu", typeof(string));
            Columns.Add("cari_unvani", typeof(string));
            Columns.Add("kullanici_adiE", typeof(string));
        }
    }
}
