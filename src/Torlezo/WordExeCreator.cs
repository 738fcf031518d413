/*
 * Fills a Word template with one building-part description and stores document links on Revit
 * elements. Create opens the Kap. 4.docx template beside the add-in in a hidden Word instance and
 * saves a copy under docpath named after the entry's Overskrift. It replaces each chapter
 * placeholder with the matching Kap text, turns every ": " into a colon and two tabs, then saves
 * and quits Word. SetUrlLink works on GlobalParam.dcmt, writing each UrlSaveList's docLink into
 * the URL parameter of the element with its eleId.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Revit = Autodesk.Revit.DB;
using Word = Microsoft.Office.Interop.Word;

namespace Torlezo
{
    public class WordExeCreator
    {
        /// <summary>
        /// Only output[0] is read, so an empty list throws once the template is open; Word is quit
        /// either way. Kap4 and Kap6 have no placeholder in this template.
        /// </summary>
        public static void Create(List<BeskrivelseKap> output, string docpath)
        {
            string FilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Starts a separate Word process through COM; the finally block quits it on every
            // path.
            Word.Application oWord = new Word.Application();
            try
            {
                Word.Document doc;
                // The template must sit next to the add-in, e.g. "...\Torlezo.dll" becomes "...\Kap.
                // 4.docx". Replace is case-sensitive, so a renamed assembly breaks the path.
                doc = oWord.Documents.Open(FileName: FilePath.Replace("Torlezo.dll", "Kap. 4.docx"), ReadOnly: false);
                // Keeps the Word window hidden while the placeholders are edited.
                oWord.Visible = false;

                Word.Range objRange = doc.Content;
                objRange.Find.ClearFormatting();

                // CreateDirectory does nothing when the folder exists and otherwise creates it
                // along with any missing parents.
                System.IO.Directory.CreateDirectory(docpath);
                // Saving the copy before any edit makes the later Save write to this file and
                // leaves the template unchanged. For docpath "out" and Overskrift "Vægge" the file
                // is out\Vægge.docx.
                doc.SaveAs2(FileName: docpath + "\\" + output[0].Overskrift + ".docx");

                // When found, Find narrows objRange to the match, so Delete and Text act only on
                // the placeholder. If the placeholder is absent, objRange still spans the whole
                // document.
                objRange.Find.Execute(FindText: "<Bygningsdels-ID>");
                objRange.Delete();
                objRange.Text = output[0].Overskrift;

                //Basis
                objRange = doc.Content;
                // The previous search narrowed objRange, so each section restarts from the full
                // content before searching.
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Basis>");
                objRange.Delete();

                // Blank chapter text leaves the placeholder deleted and inserts nothing.
                if (!string.IsNullOrWhiteSpace(output[0].Kap1))
                {
                    objRange.Text = output[0].Kap1;
                }

                //Omfang
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Omfang>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap2))
                {
                    objRange.Text = output[0].Kap2;
                }

                //Lokalisering
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Lokalisering>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap3))
                {
                    objRange.Text = output[0].Kap3;
                }

                //Koordinering
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Koordinering>");
                objRange.Delete();

                // Koordinering is filled from Kap5 and Projektering from Kap7, after which
                // UndersøgelserX through Kontrol take Kap8 through Kap14 in order.
                if (!string.IsNullOrWhiteSpace(output[0].Kap5))
                {
                    objRange.Text = output[0].Kap5;
                }

                //Projektering
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Projektering>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap7))
                {
                    objRange.Text = output[0].Kap7;
                }

                //Undersøgelser(X)
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                // The search text includes the X, so the template must contain <UndersøgelserX>
                // exactly.
                objRange.Find.Execute(FindText: "<UndersøgelserX>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap8))
                {
                    objRange.Text = output[0].Kap8;
                }

                //Materialer
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Materialer>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap9))
                {
                    objRange.Text = output[0].Kap9;
                }

                //Udførelse
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Udførelse>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap10))
                {
                    objRange.Text = output[0].Kap10;
                }

                //Tolerancer
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Tolerancer>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap11))
                {
                    objRange.Text = output[0].Kap11;
                }

                //Prøver
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Prøver>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap12))
                {
                    objRange.Text = output[0].Kap12;
                }

                //Arbejdsmiljø
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Arbejdsmiljø>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap13))
                {
                    objRange.Text = output[0].Kap13;
                }

                //Kontrol
                objRange = doc.Content;
                objRange.Find.ClearFormatting();

                objRange.Find.Execute(FindText: "<Kontrol>");
                objRange.Delete();

                if (!string.IsNullOrWhiteSpace(output[0].Kap14))
                {
                    objRange.Text = output[0].Kap14;
                }

                objRange = doc.Content;
                objRange.Find.ClearFormatting();
                // Runs after every placeholder is filled, so inserted chapter text is retabbed
                // too: "Materiale: beton" becomes "Materiale:" followed by two tabs and "beton".
                string replaceWith = ":\t\t";
                //Colon replace
                objRange.Find.Execute(FindText: ": ",
                    ReplaceWith: replaceWith,
                    Replace: Word.WdReplace.wdReplaceAll);

                // Save writes to the SaveAs2 copy, so Close then skips a second save.
                doc.Save();
                doc.Close(SaveChanges: false);
            }
            finally
            {
                // Quitting also closes a document that an error left open, without saving it, so
                // no hidden Word stays behind.
                oWord.Quit(SaveChanges: false);
            }
        }

        //Link id to Url
        public static void SetUrlLink(List<UrlSaveList> urlSaveLists)
        {
            // Writes all links in one transaction, so they are committed together. An exception
            // from a missing element or parameter leaves the transaction uncommitted, and Revit
            // rolls it back on dispose.
            Revit.Document doc = GlobalParam.dcmt;
            using (Revit.Transaction t = new Revit.Transaction(doc, "Link Url"))
            {
                t.Start();
                // An element listed twice ends with the link from its last entry.
                foreach (UrlSaveList item in urlSaveLists)
                {
                    Revit.Element ele = doc.GetElement(item.eleId);
                    Revit.Parameter para = ele.get_Parameter(Revit.BuiltInParameter.ALL_MODEL_URL);
                    // docLink is stored as text in the element's URL parameter, replacing any
                    // earlier value.
                    para.Set(item.docLink);
                }
                t.Commit();
            }
        }
    }
}
