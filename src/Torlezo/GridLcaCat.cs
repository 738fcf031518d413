namespace Torlezo
{
    /// <summary>
    /// One choice of the LCA category combo: the shown name and the value stored in LcaCat.
    /// </summary>
    public class GridLcaCat
    {
        public string LcaCategory { get; set; }

        public string LcaId { get; set; }
    }
}
