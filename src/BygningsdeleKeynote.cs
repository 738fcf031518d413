/*
 * Holds one entry per building-part type or separated finish: classification strings, quantity
 * with its unit, CO2 figures, a source summary and the layer rows. Each LayerList row is one
 * material, or one URL of a material, with its unit factors.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

public class BygningsdeleKeynote
{
    public string KeyN { get; set; }

    public string MatLayer { get; set; }

    public string KeyGroup { get; set; }

    public string LayerUrlmmList { get; set; }

    public string TName { get; set; }

    public string KoteEP { get; set; }

    public string KoteGroup { get; set; }

    public ElementId EleId { get; set; }

    public bool chStatus { get; set; }

    public string LayerUrlList { get; set; }

    public string LcaCat { get; set; }

    /// <summary>
    /// Square meters of placed area for compound types (Unit "M2"), or the instance count for doors
    /// and windows (Unit "Pcs").
    /// </summary>
    public double MetricUnit { get; set; }

    public string Unit { get; set; }

    public double Co2ImpactSum { get; set; }

    public double Co2Impactm2 { get; set; }

    public string Source { get; set; }

    public List<LayerList> ListLayers { get; set; }
}

public class LayerList
{
    public string Name { get; set; }

    public string Url { get; set; }

    public double UnitPerimeter { get; set; }

    public double UnitArea { get; set; }

    public double UnitVolume { get; set; }

    public double UnitThickness { get; set; }

    public double UnitValue { get; set; }

    public double Reduct { get; set; }

    public double LayerNumber { get; set; }
}
