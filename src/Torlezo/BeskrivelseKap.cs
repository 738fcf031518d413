/*
 * Holds one row of the description grid. FormSettingPage fills Overskrift from the part's keynote
 * and type name and locks it, the user types Kap1 to Kap14, and WordExeCreator.Create writes the
 * row to a document.
 */
namespace Torlezo
{
    /// <summary>
    /// The chapters of one building part description. Overskrift names the document.
    /// </summary>
    public class BeskrivelseKap
    {
        /// <summary>
        /// Besides the heading, this text is the file name that FormSettingPage puts in the type's
        /// URL link, so it must stay usable as one.
        /// </summary>
        public string Overskrift { get; set; }
        public string Kap1 { get; set; }
        public string Kap2 { get; set; }
        public string Kap3 { get; set; }
        public string Kap4 { get; set; }
        public string Kap5 { get; set; }
        public string Kap6 { get; set; }
        public string Kap7 { get; set; }
        public string Kap8 { get; set; }
        public string Kap9 { get; set; }
        public string Kap10 { get; set; }
        public string Kap11 { get; set; }
        public string Kap12 { get; set; }
        public string Kap13 { get; set; }
        public string Kap14 { get; set; }
    }
}
