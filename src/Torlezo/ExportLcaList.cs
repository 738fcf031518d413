using System;
using System.Collections.Generic;

namespace Torlezo
{
    /// <summary>
    /// One product of a construction: its database guid, unit and amount.
    /// </summary>
    public class ExportLcaSubList
    {
        public string lcaGuid { get; set; }

        public string lcaUnit { get; set; }

        public double lcaUnitValue { get; set; }
    }

    /// <summary>
    /// One building part of a grouped export.
    /// </summary>
    public class ExportLcaList
    {
        public List<ExportLcaSubList> lcaSubList { get; set; }

        public string cmt { get; set; }

        public string group { get; set; }

        public string tName { get; set; }

        public string tUnitType { get; set; }

        public double tMetricUnit { get; set; }

        public Guid partGuid { get; set; }
    }
}
