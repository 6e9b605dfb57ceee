/*
 * A general response envelope: three status flags, a message, untyped Data, paging and search
 * inputs, nullable account totals and item counts.
 */
namespace VelvoRio.Models
{
    public class MobileResult
    {
        public bool Status { get; set; }
        public bool Result { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
        public int PageNumber { get; set; }
        public int RequestCount { get; set; }
        public string SearchText { get; set; }
        public string Where { get; set; }
        //Cariler için
        public decimal? Borc { get; set; }
        public decimal? Alacak { get; set; }
        public decimal? Bakiye { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
    }
}
