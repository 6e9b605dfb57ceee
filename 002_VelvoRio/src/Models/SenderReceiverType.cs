namespace VelvoRio.Models
{
    /// <summary>
    /// ChatType
    /// Sender = 1, 
    /// Receiver = 2
    /// </summary>
    public enum SenderReceiverType : int
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches neither sender nor receiver.
        /// </summary>
        Sender = 1,
        Receiver = 2
    }
}
