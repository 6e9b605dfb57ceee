/*
 * Groups receipt detail rows and IRArayanTe rows into one object.
 */
using System.Collections.Generic;

namespace LorveRio
{
    public class IRRPosDs
    {
        public List<IRFisDetayTe> FisDetayLst { get; set; }
        public List<IRArayanTe> ArayanLst { get; set; }
    }
}
