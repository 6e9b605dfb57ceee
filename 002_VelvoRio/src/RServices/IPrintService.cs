/*
 * Contract to toggle Bluetooth, list MdlYazici entries, and print text asynchronously with a
 * string result.
 */
using VelvoRio.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelvoRio.RServices
{
    public interface IPrintService
    {
        bool BluetoothOpenClose(bool open_close);
        Task<List<MdlYazici>> GetList();
        Task<string> PrintTxtFile(int satir, string sayfa);
    }
}
