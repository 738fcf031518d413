using System.Collections.Generic;

namespace Torlezo
{
    /// <summary>
    /// The material database as the server sends it: {"data": [...]}.
    /// </summary>
    public class ApiHttpHeader
    {
        public List<ApiMaterial> Data { get; set; }
    }

    /// <summary>
    /// One product. id is what a material's URL parameter holds; co2_unit is the unit of the
    /// product's amount: m, m2, m3 or another (such as kg).
    /// </summary>
    public class ApiMaterial
    {
        public string id { get; set; }

        public string material { get; set; }

        public ApiCategory category { get; set; }

        public string co2_guid { get; set; }

        public string co2_unit { get; set; }
    }

    public class ApiCategory
    {
        public string name { get; set; }
    }
}
