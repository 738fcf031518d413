/*
 * Turns exported building data into JSON graph files made of nodes and edges. LcaConstruction
 * writes one file for a single construction per call, and LcaBuildingPart writes one file per
 * group of building parts. Every entry is a one-property JObject keyed "Node" or "Edge". An edge's
 * value is a three-item array: its typed payload, then the source id, then the target id, all as
 * strings. Category ids come from guidClassList by exact name match, and an unmatched name falls
 * back to the "Andet" entry's id.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace Torlezo
{
    /// <summary>
    /// Has only static members, so no state survives between calls. Each call rebuilds its lookup
    /// list and writes its own files.
    /// </summary>
    class JsonWrite
    {
        /// <summary>
        /// Pairs a category display name with its fixed id. Lookups compare the name with exact,
        /// case-sensitive string equality.
        /// </summary>
        public class guidList
        {
            public string name { get; set; }
            public Guid id { get; set; }

        }
        /// <summary>
        /// Builds a new list of eleven name-to-id pairs on every call, so no caller can change
        /// another's copy. The names are distinct, so First finds at most one match.
        /// </summary>
        public static List<guidList> guidClassList()
        {
            List<guidList> gl = new List<guidList>
            {
                new guidList
                {
                    name = "Vinduer, døre, glasfacader",
                    id = Guid.Parse("dcbf55db-3189-4d22-9b2b-2e27c057b363")
                },
                new guidList
                {
                    name = "Trapper og ramper",
                    id = Guid.Parse("1caeddce-29e9-4067-b85b-36e8d103a4a0")
                },
                new guidList
                {
                    name = "Terrændæk",
                    id = Guid.Parse("2ffe16fd-f0c9-4d31-a31a-f96d58d3df95")
                },
                new guidList
                {
                    name = "Tage",
                    id = Guid.Parse("d734712a-d27d-42c5-936f-98fe4c4df90b")
                },
                new guidList
                {
                    name = "Søjler og Bjælker",
                    id = Guid.Parse("506a420e-c3cd-4849-a759-3117f10937b1")
                },
                new guidList
                {
                    name = "Indervægge",
                    id = Guid.Parse("a9ab6709-61e1-46c1-a2e8-df00bdd0bb91")
                },
                new guidList
                {
                    name = "Fundamenter",
                    id = Guid.Parse("1a966c7c-fd7c-4abc-9d4b-307fdcd0cc88")
                },
                new guidList
                {
                    name = "Dæk",
                    id = Guid.Parse("f4c234ec-77f1-4ee0-92d0-f1819e0307d4")
                },
                new guidList
                {
                    name = "Andet",
                    id = Guid.Parse("069983d0-d08b-405b-b816-d28ca9648956")
                },
                new guidList
                {
                    name = "Altaner og altangange",
                    id = Guid.Parse("a48092d1-8b5c-4fa9-9ada-69cec3fd1dca")
                },
                new guidList
                {
                    name = "Ydervægge",
                    id = Guid.Parse("10a52123-48d7-466a-9622-d463511a6df0")
                }
            };
            return gl;
        }
        /// <summary>
        /// Writes one .lb5cstr file for a single construction. The file holds its Construction
        /// node, a CategoryToConstruction edge, and one ConstructionToProduct edge for each entry
        /// in lcaList. lcaCat picks the category id, and metricArea is written into the node's
        /// comment text.
        /// </summary>
        public static void LcaConstruction(List<ExportLcaSubList> lcaList, string docPath, string tName, double metricArea, string tKeynote, string lcaCat, string unit, string cmt)
        {
            // Starts from the same id as the "Andet" entry, so an unknown lcaCat still yields a
            // category link.
            Guid catCategoryId = Guid.Parse("069983d0-d08b-405b-b816-d28ca9648956");
            try
            {
                // First throws InvalidOperationException when no name matches, and a null lcaCat
                // matches none. The empty catch keeps the fallback id.
                var a = guidClassList().First(x => x.name == lcaCat);
                catCategoryId = a.id;
            }
            catch
            {
            }
            // Each id is random per call, so exporting the same construction twice gives different
            // ids in each file.
            Guid nodeElementId = Guid.NewGuid();
            Guid edgeCategoryId = Guid.NewGuid();
            Guid edgeElementToConstructionId = Guid.NewGuid();
            Guid nodeConstructionId = Guid.NewGuid();
            Guid edgeConstructionProduct = Guid.NewGuid();
            Guid edgeCategoryToConstructionId = Guid.NewGuid();

            // The display name is keynote, a spaced hyphen, then name. For example, tKeynote
            // "21.1" and tName "Wall" give "21.1 - Wall".
            JObject nodeElement = new JObject(
                new JProperty("Node", new JObject(
                    new JProperty("Element", new JObject(
                        new JProperty("id", nodeElementId.ToString()),
                        new JProperty("name", new JObject(
                            new JProperty("Danish", tKeynote+" - " +tName))),
                        new JProperty("source", "User"),
                        new JProperty("comment", ""),
                        new JProperty("enabled", true))))));

            // Payload object first, then the category id as source and the element id as target.
            JObject edgeCategoryToElement = new JObject(
                new JProperty("Edge", new JArray(
                    new JObject(
                        new JProperty("CategoryToElement", new JObject(
                            new JProperty("id", edgeCategoryId.ToString())))), catCategoryId.ToString(), nodeElementId.ToString())));

            JObject edgeElementToConstruction = new JObject(
                new JProperty("Edge", new JArray(
                    new JObject(
                        new JProperty("ElementToConstruction", new JObject(
                            new JProperty("id", edgeElementToConstructionId.ToString()),
                            new JProperty("amount", metricArea),
                            new JProperty("enabled", true)))), nodeElementId.ToString(), nodeConstructionId.ToString())));
            // The comment starts with the area, formatted by the current culture, then a line
            // break and cmt. For example, 12.5 and "ok" give "Area: 12.5" with "ok" on the next
            // line.
            JObject nodeConstruction = new JObject(
                new JProperty("Node", new JObject(
                    new JProperty("Construction", new JObject(
                        new JProperty("id", nodeConstructionId.ToString()),
                        new JProperty("name", new JObject(
                            new JProperty("Danish", tKeynote+" - "+tName))),
                        new JProperty("unit", unit),
                        new JProperty("source", "User"),
                        new JProperty("comment", "Area: " + metricArea+"\n"+cmt),
                        new JProperty("locked", false))))));
            // new JArray(lcaList.Count) wraps the count as a single item. Three products give
            // layers [3], not three empty slots.
            JObject edgeCategoryToConstruction = new JObject(
                new JProperty("Edge", new JArray(
                    new JObject(
                        new JProperty("CategoryToConstruction", new JObject(
                            new JProperty("id", edgeCategoryToConstructionId.ToString()),
                            new JProperty("layers", new JArray(lcaList.Count))))), catCategoryId.ToString(), nodeConstructionId.ToString())));

            // The array opens with the construction node and its category edge. The Select result
            // is an IEnumerable, which JArray.Add expands, so each product becomes its own Edge
            // after them. Every product edge runs from the construction id to p.lcaGuid, with a
            // fixed lifespan of 50, demolition false and delayed_start 0.
            JArray jArray = new JArray {
                nodeConstruction, edgeCategoryToConstruction, lcaList.Select(p =>
                new JObject(new JProperty("Edge", new JArray(
                    new JObject(
                        new JProperty("ConstructionToProduct", new JObject(
                            new JProperty("id", Guid.NewGuid().ToString()),
                            new JProperty("amount", p.lcaUnitValue),
                            new JProperty("unit", p.lcaUnit),
                            new JProperty("lifespan", 50),
                            new JProperty("demolition", false),
                            new JProperty("delayed_start", 0),
                            new JProperty("enabled", true)))), nodeConstructionId.ToString(), p.lcaGuid)))) };

            // tName goes through RemoveSpecialChars before it becomes the file name, and it is
            // joined to docPath with a backslash. WriteAllText creates the file or replaces an
            // existing one, and I/O errors reach the caller.
            var docPath1 = docPath + @"\" + StringHelper.RemoveSpecialChars(tName) + @".lb5cstr";
            System.IO.File.WriteAllText(docPath1, jArray.ToString());

        }
        /// <summary>
        /// Writes one .lb5elm file per distinct group value in lcaList. Each file holds a
        /// time-stamped Element node linked to the group's category. For each part it adds an
        /// element-to-construction edge, the Construction node, a category edge and any product
        /// edges. An empty list writes no files.
        /// </summary>
        public static void LcaBuildingPart(List<ExportLcaList> lcaList, string docPath)
        {
            // GroupBy keeps groups in first-seen order and items in input order within each group,
            // so the file contents follow the input order.
            var group = lcaList.GroupBy(x => x.group);

            foreach (var cat in group)
            {
                // Each group starts from the "Andet" id.
                Guid catGuid2 = Guid.Parse("069983d0-d08b-405b-b816-d28ca9648956");

                JArray array = new JArray();

                // guid1 is the element id that every part edge in this group starts from. guidE1
                // is the id of the category-to-element edge.
                Guid guid1 = Guid.NewGuid();
                Guid guid2 = Guid.NewGuid();
                Guid guidE1 = Guid.NewGuid();
                Guid guidE2 = Guid.NewGuid();
                try
                {
                    // All items in a group share the group value, so the first item's group is the
                    // grouping key. An unmatched name falls into the empty catch and leaves
                    // catGuid2 at the "Andet" id.
                    var a = guidClassList().First(x => x.name == cat.First().group);
                    catGuid2 = a.id;
                }
                catch
                {
                }

                // The name is the group, " - ", then local time as day/month/year hour:minute. The
                // "/" in the format becomes the current culture's date separator. The comment
                // reads DateTime.Now again and uses the culture's default format.
                JObject o1 = new JObject(
                new JProperty("Node", new JObject(
                    new JProperty("Element", new JObject(
                        new JProperty("id", guid1.ToString()),
                        new JProperty("name", new JObject(
                            new JProperty("Danish", cat.First().group+" - "+DateTime.Now.ToString("dd/MM/yyyy HH:mm")))),
                        new JProperty("source", "User"),
                        new JProperty("comment", DateTime.Now.ToString()),
                        new JProperty("enabled", true)))))
                    );
                // Links the matched or fallback category to this group's element.
                JObject o2 = new JObject(
                new JProperty("Edge", new JArray(
                    new JObject(
                        new JProperty("CategoryToElement", new JObject(
                            new JProperty("id", guidE1.ToString()))
                            )), catGuid2.ToString(), guid1.ToString()))
                    );

                // The element node and its category edge come before every part's entries.
                array.Add(o1); array.Add(o2);
                // Each part adds entries in a fixed order: the element-to-construction edge, the
                // construction node, its category edge, then its product edges.
                foreach (var part in cat)
                {
                    Guid guidE3 = Guid.NewGuid();
                    Guid guidE4 = Guid.NewGuid();
                    // Targets part.partGuid, which is also the id of the Construction node built
                    // next. Reusing the part's own id keeps the edge and node linked. The amount
                    // is tMetricUnit.
                    JObject o3 = new JObject(
                    new JProperty("Edge", new JArray(
                        new JObject(
                            new JProperty("ElementToConstruction",new JObject(
                                new JProperty("id", guidE3.ToString()),
                                new JProperty("amount", part.tMetricUnit),
                                new JProperty("enabled", true)
                                )
                                )
                       ), guid1.ToString(), part.partGuid.ToString())));
                    array.Add(o3);
                    // Name, unit and comment come straight from the part, without the keynote
                    // prefix or area text that LcaConstruction adds.
                    JObject o4 = new JObject(
                        new JProperty("Node", new JObject(
                            new JProperty("Construction", new JObject(
                                new JProperty("id", part.partGuid.ToString()),
                                new JProperty("name", new JObject(
                                    new JProperty("Danish", part.tName)
                                    )
                                    ),
                                new JProperty("unit", part.tUnitType),
                                new JProperty("source", "User"),
                                new JProperty("comment", part.cmt),
                                new JProperty("locked", false)
                                ))))
                        );
                    array.Add(o4);
                    // layers is always the single-item array [2] here, whatever the number of
                    // products.
                    JObject o5 = new JObject(
                        new JProperty("Edge", new JArray(
                            new JObject(
                                new JProperty("CategoryToConstruction", new JObject(
                                    new JProperty("id", guidE4.ToString()),
                                    new JProperty("layers", new JArray(2))
                                    ))
                                ), catGuid2.ToString(), part.partGuid.ToString())
                            ));
                    array.Add(o5);
                    // A null lcaSubList leaves the part without product edges, and an empty one
                    // adds none either.
                    if (part.lcaSubList != null)
                    {
                        // As in LcaConstruction, Add expands the IEnumerable, so each product is a
                        // separate Edge from part.partGuid to p.lcaGuid.
                        array.Add(
                            part.lcaSubList.Select(p =>
                        new JObject(new JProperty("Edge", new JArray(
                            new JObject(
                                new JProperty("ConstructionToProduct", new JObject(
                                new JProperty("id", Guid.NewGuid().ToString()),
                                new JProperty("amount", p.lcaUnitValue),
                                new JProperty("unit", p.lcaUnit),
                                new JProperty("lifespan", 50),
                                new JProperty("demolition", false),
                                new JProperty("delayed_start", 0),
                                new JProperty("enabled", true)))), part.partGuid.ToString(), p.lcaGuid))))
                        );
                    }

                }
                // The group key is used as the file name as it is. Exporting the same group again
                // into the same folder replaces the earlier file.
                var docPath1 = docPath + @"\" + cat.Key + @".lb5elm";
                System.IO.File.WriteAllText(docPath1, array.ToString());
            }
        }
    }
}
