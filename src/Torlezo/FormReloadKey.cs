/*
 * Clicking the button rebuilds the HTTP client from the environment and downloads the material
 * database. It then hands the active document and every product id to GetOnlineMaterials, calling
 * CallNewMaterials before GetNewMaterials.
 */
using Autodesk.Revit.UI;
using System;
using System.Linq;

namespace Torlezo
{
    /// <summary>
    /// Fetches the online material database and creates, with their keynotes, the materials that
    /// the model does not hold yet.
    /// </summary>
    public partial class FormReloadKey : System.Windows.Forms.Form
    {
        /// <summary>
        /// commandData is not kept, so GlobalParam.dcmt must be set before the button is clicked.
        /// </summary>
        public FormReloadKey(ExternalCommandData commandData)
        {
            InitializeComponent();
        }

        private async void btnFetch_Click(object sender, EventArgs e)
        {
            ApiHttpHeader info;
            try
            {
                ApiHelper.InitializeClient();
                info = await JsonFetch.LoadMainJson();
            }
            catch
            {
                TaskDialog.Show("FEJL",
                    "Der kunne ikke oprettes forbindelse til serveren, tjek din forbindelse. Hvis problemet opstår igen kan du kontakt Torlezo");
                return;
            }
            var apiUrlId = info.Data.Select(x => x.id).ToList();
            GetOnlineMaterials.CallNewMaterials(GlobalParam.dcmt, apiUrlId);
            GetOnlineMaterials.GetNewMaterials(GlobalParam.dcmt, info, apiUrlId);
        }
    }
}
