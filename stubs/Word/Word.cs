// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word). Instead of driving Word
// through COM it reads and writes the paragraph text of real .docx files: the document's text is
// the text of the w:p paragraphs of word/document.xml joined by "\r", and a Range is a pair of
// offsets into that text. Only the members the add-in uses exist.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdReplace { wdReplaceNone, wdReplaceOne, wdReplaceAll }

    public class Application
    {
        /// <summary>How many Word applications were started and not quit.</summary>
        public static int Running;

        public Application() { Running++; }

        public Documents Documents { get; } = new Documents();
        public bool Visible { get; set; }

        /// <summary>Ends this Word; its documents close unsaved.</summary>
        public void Quit(bool SaveChanges) { Running--; }
    }

    public class Documents
    {
        public Document Open(string FileName, bool ReadOnly = false)
        {
            return new Document(FileName);
        }
    }

    public class Document
    {
        static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        const string Part = "word/document.xml";

        // The package as it was opened; every save starts from it, so the source file is never
        // read again and may itself be the save target.
        readonly byte[] package;
        string path;
        internal string Text;

        internal Document(string fileName)
        {
            path = fileName;
            package = File.ReadAllBytes(fileName);
            using (var zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
            using (var s = zip.GetEntry(Part).Open())
            {
                var xml = XDocument.Load(s, LoadOptions.PreserveWhitespace);
                Text = string.Join("\r", xml.Descendants(W + "p").Select(p => string.Concat(
                    Runs(p).SelectMany(r => r.Elements())
                        .Select(e => e.Name == W + "t" ? e.Value : e.Name == W + "tab" ? "\t" : ""))));
            }
        }

        public Range Content => new Range(this, 0, Text.Length);

        public void SaveAs2(string FileName)
        {
            path = FileName;
            Save();
        }

        public void Save()
        {
            File.WriteAllBytes(path, package);
            using (var zip = new ZipArchive(File.Open(path, FileMode.Open), ZipArchiveMode.Update))
            {
                var entry = zip.GetEntry(Part);
                XDocument xml;
                using (var s = entry.Open())
                    xml = XDocument.Load(s, LoadOptions.PreserveWhitespace);

                var paras = xml.Descendants(W + "p").ToList();
                var pieces = Text.Split('\r');
                for (int i = paras.Count; i < pieces.Length; i++)
                {
                    var last = paras[paras.Count - 1];
                    var pPr = last.Element(W + "pPr");
                    var p = new XElement(W + "p", pPr == null ? null : new XElement(pPr));
                    last.AddAfterSelf(p);
                    paras.Add(p);
                }
                for (int i = pieces.Length; i < paras.Count; i++)
                    paras[i].Remove();

                for (int i = 0; i < pieces.Length; i++)
                {
                    var runs = Runs(paras[i]).ToList();
                    var rPr = runs.Select(r => r.Element(W + "rPr")).FirstOrDefault();
                    runs.ForEach(r => r.Remove());
                    var run = new XElement(W + "r", rPr == null ? null : new XElement(rPr));
                    var parts = pieces[i].Split('\t');
                    for (int j = 0; j < parts.Length; j++)
                    {
                        if (j > 0) run.Add(new XElement(W + "tab"));
                        if (parts[j].Length > 0)
                            run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), parts[j]));
                    }
                    paras[i].Add(run);
                }

                using (var s = entry.Open())
                {
                    s.SetLength(0);
                    xml.Save(s, SaveOptions.DisableFormatting);
                }
            }
        }

        public void Close(bool SaveChanges = true)
        {
            if (SaveChanges) Save();
        }

        // The runs of a paragraph, including those inside hyperlinks and the like, but not those
        // of paragraphs nested in it (text boxes).
        static XElement[] Runs(XElement p)
        {
            return p.Descendants(W + "r").Where(r => r.Ancestors(W + "p").First() == p).ToArray();
        }
    }

    public class Range
    {
        readonly Document doc;
        internal int Start, End;

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            Start = start;
            End = end;
            Find = new Find(this);
        }

        public Find Find { get; }

        public string Text
        {
            get { return doc.Text.Substring(Start, End - Start); }
            set
            {
                doc.Text = doc.Text.Remove(Start, End - Start).Insert(Start, value ?? "");
                End = Start + (value ?? "").Length;
            }
        }

        public void Delete()
        {
            Text = "";
        }
    }

    public class Find
    {
        readonly Range range;

        internal Find(Range range)
        {
            this.range = range;
        }

        public void ClearFormatting() { }

        public bool Execute(string FindText, string ReplaceWith = null, WdReplace Replace = WdReplace.wdReplaceNone)
        {
            string text = range.Text;
            int i = text.IndexOf(FindText, System.StringComparison.Ordinal);
            if (i < 0) return false;
            if (Replace == WdReplace.wdReplaceAll)
                range.Text = text.Replace(FindText, ReplaceWith ?? "");
            else
            {
                range.End = range.Start + i + FindText.Length;
                range.Start += i;
            }
            return true;
        }
    }
}
