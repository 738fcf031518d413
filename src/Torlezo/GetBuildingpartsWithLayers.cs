using System.Collections.Generic;

namespace Torlezo
{
    public class GetBuildingpartsWithLayers
    {
        /// <summary>
        /// Sets each layer's UnitValue, the amount of its product per unit of the building part, by
        /// the product's co2_unit. Layers without a URL, or with one not in the data, are left as
        /// they are.
        /// </summary>
        public static void GetCo2Info(List<LayerList> layers, ApiHttpHeader info)
        {
            foreach (LayerList l in layers)
            {
                var product = info.Data.Find(a => a.id == l.Url);
                if (l.Url == null || product == null) continue;

                switch ((product.co2_unit ?? "").ToLower())
                {
                    case "m":
                        l.UnitValue = l.UnitPerimeter;
                        break;
                    case "m2":
                        l.UnitValue = l.UnitArea;
                        break;
                    case "m3":
                        l.UnitValue = l.UnitArea * l.UnitThickness;
                        break;
                    default:
                        l.UnitValue = l.UnitVolume;
                        break;
                }
            }
        }
    }
}
