/*
 * Groups three lists of row objects; each list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace LorveRio
{
	public class IRIslemDs
	{
		public List<IRIslemTe> IslemLst{get;set;}
		public List<IRCEkstreTg> CEkstreLst{get;set;}
		public List<IRStokTTg> StokTLst{get;set;}
	}
}
