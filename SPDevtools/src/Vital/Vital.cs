using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace Vital
{
    /// <summary>
    /// Web part that shows the signed-in user's vital readings in a grid.
    /// </summary>
    [Guid("0f6d81fb-ca08-4b23-8e63-60cb02114d66")]
    public class Vital : System.Web.UI.WebControls.WebParts.WebPart
    {
       GridView gVital;
        public Vital()
        {
            //
            //    To be used when embedding the WebPart markup < webparts:Vital runat="server"/> in .aspx pages, DO NOT use under visual web parts
            //
            ExportMode = WebPartExportMode.All;
            gVital = new GridView();
        }

        //
        //  Create any child controls you want to include, and construct your web part here
        //
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            this.Controls.Add(gVital); //Create gridview to hold the vital information of the selected user.
        }

        //
        //   Use this method to determine the WebPart's settings and HTML interface.
        //
        protected override void Render(HtmlTextWriter writer)
        {
            // Clearing first lets EnsureChildControls run against an empty collection, so the grid
            // is not added twice; the data is then loaded in Render on every request.
            this.Controls.Clear();
            this.EnsureChildControls();
            GetVital(this.Page.User.Identity.Name);
            gVital.RenderControl(writer);
        }
        public void GetVital( string UserID)
        {
            Database db = DatabaseFactory.CreateDatabase("HealthcareDB");
            string SPName = "usp_GetVital";
            DbCommand dbCommand = db.GetStoredProcCommand(SPName);
            db.AddInParameter(dbCommand, "@UserID", DbType.String, UserID);
            DataSet dataSet = db.ExecuteDataSet(dbCommand);

            // No result set leaves the grid unbound, so it renders empty.
            if (dataSet.Tables.Count > 0)
            {
                gVital.DataSource = dataSet.Tables[0];
                gVital.DataBind();
                // The header is styled only when rows exist, because HeaderRow is null otherwise.
                if (gVital.Rows.Count > 0)
                {
                    gVital.HeaderRow.Visible = true;
                    gVital.HeaderRow.BackColor = System.Drawing.Color.AliceBlue;
                    gVital.GridLines = GridLines.Both;

                }

            }

        }
    }
}
