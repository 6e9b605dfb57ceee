/*
 * Event data carrying a user name and a password, both set by the constructor and still writable
 * afterwards.
 */
using System;

namespace VelvoRio
{
    public class VallavexLoginArgs : EventArgs
    {
        public VallavexLoginArgs(string kullaniciadi,string sifre)
        {
            this.kullaniciadi = kullaniciadi;
            this.sifre = sifre;
        }
        public string kullaniciadi { get; set; }
        public string sifre { get; set; }
    }
}
