namespace Torlezo
{
    /// <summary>
    /// The model's file path, where the export's folder dialog starts.
    /// </summary>
    public static class DocProbertyInformation
    {
        public static string DocDestination { get; set; }
    }
}
