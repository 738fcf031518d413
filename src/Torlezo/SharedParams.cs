/*
 * Makes sure the plugin's K- shared parameters are bound in the document held by GlobalParam.dcmt,
 * which must be set before either method runs. TestIntegration counts existing K- bindings and
 * records the outcome in GlobalParam.TorlezoSharedParam, offering to call CreateParam when there
 * are none. CreateParam temporarily points Revit at the add-in's Shared.txt and binds the Torlezo
 * group's missing definitions in one transaction. It then restores the previous shared parameter
 * file.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Torlezo
{
    [Transaction(TransactionMode.Manual)]
    class SharedParams
    {
        /// <summary>
        /// Binds every definition in the "Torlezo" group of Shared.txt, found next to the assembly,
        /// to all bindable categories. Names already bound are skipped.
        /// </summary>
        public static void CreateParam()
        {
            Document doc = GlobalParam.dcmt;

            BindingMap bmap = doc.ParameterBindings;
            DefinitionBindingMapIterator it = bmap.ForwardIterator();

            // Names of K- parameters already bound in the document; definitions with these names
            // are not inserted again.
            List<string> AllParNames = new List<string>();

            while (it.MoveNext())
            {

                Definition defn = it.Key;

                if (defn.Name.StartsWith("K-"))
                {
                    AllParNames.Add(defn.Name);
                }
            }

            // Saved so the finally block can restore the user's shared parameter file whatever
            // happens.
            string oldPath = doc.Application.SharedParametersFilename;

            string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Only the file name is swapped, so Shared.txt must sit in the add-in's folder;
            // Replace is case-sensitive.
            filePath = filePath.Replace("Torlezo.dll", "Shared.txt");

            CategorySet cats = doc.Application.Create.NewCategorySet();

            // Two categories are added from raw enum values before the loop adds every category
            // that allows bound parameters.
            var modelcat = doc.Settings.Categories[(BuiltInCategory)(-2001393)];
            cats.Insert(modelcat);
            var catMat = doc.Settings.Categories[(BuiltInCategory)(-2001391)];
            cats.Insert(catMat);

            var doccat = doc.Settings.Categories;

            foreach (Category category in doccat)
            {
                if (category.AllowsBoundParameters)
                    cats.Insert(category);
            }

            try
            {
                doc.Application.SharedParametersFilename = filePath;
                DefinitionFile definitionFile = doc.Application.OpenSharedParameterFile();

                foreach (DefinitionGroup definitionGroup in definitionFile.Groups)
                {
                    if (definitionGroup.Name == "Torlezo")
                    {
                        ExternalDefinition definition1 = definitionGroup.Definitions["K-Entreprenør"] as ExternalDefinition;
                        ExternalDefinition definition2 = definitionGroup.Definitions["K-Bygningsdels gruppe"] as ExternalDefinition;
                        ExternalDefinition definition3 = definitionGroup.Definitions["K-LCA [kg/co2/m2]"] as ExternalDefinition;
                        ExternalDefinition definition4 = definitionGroup.Definitions["K-Pris Værdi"] as ExternalDefinition;
                        ExternalDefinition definition5 = definitionGroup.Definitions["K-Pris Enhed"] as ExternalDefinition;
                        ExternalDefinition definition6 = definitionGroup.Definitions["K-LCA Gruppe"] as ExternalDefinition;
                        ExternalDefinition definition7 = definitionGroup.Definitions["K-Source"] as ExternalDefinition;

                        using (Transaction t = new Transaction(doc))
                        {
                            t.Start("Add Torlezo Parameters");

                            // One type binding over the whole category set is shared by every
                            // inserted definition, so these become type parameters grouped under
                            // Data.
                            TypeBinding setInstance = doc.Application.Create.NewTypeBinding(cats);

                            foreach (ExternalDefinition def in definitionGroup.Definitions)
                            {
                                if (!AllParNames.Contains(def.Name))
                                {
                                    GlobalParam.dcmt.ParameterBindings.Insert(def, setInstance, BuiltInParameterGroup.PG_DATA);
                                }
                            }

                            // If any insert throws, the transaction is disposed without Commit and
                            // Revit rolls back every binding added in it.
                            t.Commit();
                        }
                    }
                }

                // Set whenever no exception occurs, even if the file had no Torlezo group and
                // nothing was bound.
                GlobalParam.TorlezoSharedParam = true;
            }
            catch (Exception ex)
            {
                // On failure TorlezoSharedParam keeps its previous value.
                TaskDialog.Show("Fejl", "Parametrene kunne ikke tilføjes: " + ex.Message);
            }

            finally
            {
                doc.Application.SharedParametersFilename = oldPath;
            }
        }

        /// <summary>
        /// Sets TorlezoSharedParam to true when at least one bound parameter name starts with K-.
        /// With none bound it is set to false, unless integrate is true and the user answers Yes,
        /// in which case CreateParam decides it.
        /// </summary>
        public static void TestIntegration(bool integrate)
        {
            Document doc = GlobalParam.dcmt;
            ExternalCommandData commandData = GlobalParam.cmdData;

            BindingMap bmap = doc.ParameterBindings;
            DefinitionBindingMapIterator it = bmap.ForwardIterator();

            int cap = 0;

            while (it.MoveNext())
            {
                Definition defn = it.Key;

                if (defn.Name.StartsWith("K-"))
                {
                    cap++;
                }
            }

            // One K- binding is enough: a cap of 3 or of 1 both count as integrated, and only 0
            // leads to the prompt.
            if (cap > 0)
            {
                GlobalParam.TorlezoSharedParam = true;
            }

            else
            {
                if (integrate == true)
                {
                    TaskDialog td = new TaskDialog("Missing Parameters");
                    td.MainContent = "Do you want to add Torlezo parameteres?";
                    td.AllowCancellation = true;
                    td.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;

                    // Closing the dialog returns Cancel, since AllowCancellation is set, and that
                    // is handled like No.
                    TaskDialogResult result = td.Show();

                    if (result == TaskDialogResult.Yes)
                    {
                        CreateParam();
                    }

                    else
                    {
                        GlobalParam.TorlezoSharedParam = false;
                    }
                }

                else
                {
                    GlobalParam.TorlezoSharedParam = false;
                }
            }
        }
    }
}
