/*
 * Shows the signed-in user's prescriptions as a grid inside a full-width, one-cell table. Each
 * render runs usp_GetPrescription on the HealthcareDB connection, passing the user's identity
 * name. It binds the first result table to the grid and writes the grid out directly, so the data
 * is read fresh on every render.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace HealthPrescription
{
    [Guid("dd693a5a-558f-422a-b29d-c5bd99c5618f")]
    public class HealthPrescription : System.Web.UI.WebControls.WebParts.WebPart
    {
        Label lblActivity;
        Label lblTarget;
        GridView gPrescription;
        
       
        public HealthPrescription()
        {
            //
            //    To be used when embedding the  WebPart markup < webParts:HealthPrescription runat="server"/>  in .aspx pages, DO NOT use under  visual  web  parts
            //
            ExportMode = WebPartExportMode.All;
            lblActivity = new Label();
            lblTarget = new Label();
            gPrescription = new GridView();
        }

        //
        //Create gripview to show the prescription.
        //
        //
        protected override void Render(HtmlTextWriter writer)
        {
            // Clearing Controls leaves the grid outside the control tree, so it shows only through
            // the explicit RenderControl call below and keeps no view state across postbacks.
            this.Controls.Clear();
            // Binding here, during Render, means the grid reflects the database after any postback
            // events of this request have already run.
            GetPrescription(this.Page.User.Identity.Name);

            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%", true);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "3", true); //Create 100% width table with padding.
            writer.RenderBeginTag("TABLE");
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            gPrescription.RenderControl(writer);
      
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        //
        //   Create GetPrescription method to get information of prescription from Prescription Table and bind to gridview.
        //
        //
        public void GetPrescription(string strUserID)
        {
            Database db = DatabaseFactory.CreateDatabase("HealthcareDB");
            string SPName = "usp_GetPrescription";
            DbCommand dbCommand = db.GetStoredProcCommand(SPName);
            db.AddInParameter(dbCommand, "@UserID", DbType.String, strUserID);
            DataSet dataSet = db.ExecuteDataSet(dbCommand);

            // A procedure that returns no result set leaves the grid unbound.
            if (dataSet.Tables.Count > 0)
            {
                gPrescription.DataSource = dataSet.Tables[0];
                gPrescription.DataBind();
                // HeaderRow is null when binding produced no data rows, so styling it without this
                // check would throw for a user with no prescriptions.
                if (gPrescription.Rows.Count > 0)
                {
                    gPrescription.HeaderRow.Visible = true;
                    gPrescription.HeaderRow.BackColor = System.Drawing.Color.AliceBlue;
                    gPrescription.GridLines = GridLines.Both;

                }

            }

        }
    }
}
