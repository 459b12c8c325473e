using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.InteropServices;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
namespace ActivityLogging
{
    /// <summary>
    /// Web part that lets the signed-in user pick an activity from a list loaded for them and log
    /// it with a free-text units value.
    /// </summary>
    [Guid("47ee3dc7-89e6-48f0-accc-377e78b1f070")]
    public class ActivityLogging : System.Web.UI.WebControls.WebParts.WebPart
    {
        DropDownList dpl;
        TextBox txt;
        Button btn;


        public ActivityLogging()
        {
            //
            //    To be used when embedding the WebPart markup < webparts:ActivityLogging runat="server"/> in .aspx pages, DO NOT use under visual web parts
            //
            ExportMode = WebPartExportMode.All;
            txt = new TextBox();
            dpl = new DropDownList();
            btn = new Button();

        }

        //
        //  Create any child controls you want to include, and construct your web part here
        //
        protected override void CreateChildControls()
        {
            txt.Width = new Unit(50);
            dpl.Width = new Unit(100);
            txt.AutoPostBack = false;

            this.Controls.Add(dpl);
            this.Controls.Add(txt);
            // The list is reloaded from the database on every request, keyed by the signed-in
            // user's name; the data set must expose ActivityId and ActivityType columns or
            // DataBind throws.
            DataSet ds = GetActivity(this.Page.User.Identity.Name);

            //Bind values to dropdownlist.
            dpl.DataSource = ds;
            dpl.DataValueField = "ActivityId";
            dpl.DataTextField = "ActivityType";
            dpl.DataBind();

            //Create Submit Button.
            btn.Text = "Log";
            // The handler is attached in CreateChildControls so it exists before postback events
            // are raised; attaching it later would drop the click.
            btn.Click += new EventHandler(this.OnButtonClick);
            this.Controls.Add(btn);
            base.CreateChildControls();

        }


        //
        //  Create  OnButtonClick control event in which we call Stored procedure to insert values into database.
        //
        void OnButtonClick(Object sender, EventArgs e)
        {

            // Sends the selected item's text, not its ActivityId value, as @ActivityType.
            // SelectedItem is null when the list is empty: a user with no activities logs nothing.
            if (dpl.SelectedItem != null)
                LogActivity(dpl.SelectedItem.Text, txt.Text, this.Page.User.Identity.Name);

        }

        //
        //   Use this method to determine the WebPart's settings and HTML interface.
        //
        protected override void Render(HtmlTextWriter writer)
        {
            // Makes sure the controls exist and are bound even if nothing triggered creation
            // earlier in the request.
            this.EnsureChildControls();
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%", true);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "3", true); //Create 100% width table with padding.
            writer.RenderBeginTag("TABLE");
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            dpl.RenderControl(writer);
            txt.RenderControl(writer);
            btn.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        //
        //   Create GetActivity method to get information of activities from Activity Table and bind to dropdownlist.
        //
        //
        public DataSet GetActivity(string strUserID)
        {
            Database db = DatabaseFactory.CreateDatabase("HealthcareDB");
            string SPName = "usp_GetActivity";
            DbCommand dbCommand = db.GetStoredProcCommand(SPName);
            db.AddInParameter(dbCommand, "@UserID", DbType.String, strUserID);
            return db.ExecuteDataSet(dbCommand);
        }
        //
        //   Create LogActivity method to insert activities done by user into LogActivity Table.
        //
        private void LogActivity(string strActivityType, string strActivityUnits, string strUserID)
        {
            Database db = DatabaseFactory.CreateDatabase("HealthcareDB");
            string SPName = "usp_LogActivity";
            DbCommand dbCommand = db.GetStoredProcCommand(SPName);
            db.AddInParameter(dbCommand, "@ActivityType", DbType.String, strActivityType);
            // The units text box is passed through as a string with no parsing, so an empty box
            // logs an empty string.
            db.AddInParameter(dbCommand, "@ActivityUnits", DbType.String, strActivityUnits);
            db.AddInParameter(dbCommand, "@UserID", DbType.String, strUserID);

            // call the stored procedure to insert the values into database.
            db.ExecuteNonQuery(dbCommand);

        }
    }
}
