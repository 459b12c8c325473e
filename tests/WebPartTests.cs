/*
 * Tests the web parts by serving each one inside an ASP.NET application domain and matching the
 * HTML it returns. Rows are seeded through Db under fresh random accounts, so tests don't see each
 * other's data. WebPartTests calls into that domain through one PageHost proxy. Process builds a
 * request context for the given user, creates the part by type name and runs a page around it, and
 * Log reuses Process to post back the ActivityLogging form. The last test reads back the ids given
 * to the SPDevtools attributes.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SPDevtools;
using Xunit;

// Runs in an ASP.NET application domain over bin/site, so the web parts read bin/site/web.config.
public class PageHost : MarshalByRefObject
{
    class HostPage : Page
    {
        readonly Control part;
        public HostPage(Control part) { this.part = part; }
        /// <summary>
        /// The form is added before the page lifecycle starts, so the part's controls render inside
        /// a server form, which ASP.NET requires of postback controls such as Button.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            var form = new HtmlForm();
            form.Controls.Add(part);
            Controls.Add(form);
        }
    }

    // Serves a page holding the web part to the signed-in user and returns the HTML.
    public string Render(string partType, string user) => Process(partType, user, out _);

    // Serves ActivityLogging, then posts back its form as the browser would: the activity chosen (none from an empty
    // list), the units typed and the Log button raised.
    public void Log(string user, string activity, string units)
    {
        // The first request builds the part's child controls with their UniqueIDs, and the
        // postback then loads values into those same controls directly rather than through a
        // second request. Each Single throws unless the part has exactly one such control among
        // its direct children.
        Process("ActivityLogging.ActivityLogging", user, out Control part);
        var list = part.Controls.OfType<DropDownList>().Single();
        var box = part.Controls.OfType<TextBox>().Single();
        var form = new NameValueCollection { { box.UniqueID, units } };
        if (activity != null)
        {
            // FindByText yields null for an activity that isn't listed, so an unknown name fails
            // here with NullReferenceException.
            form.Add(list.UniqueID, list.Items.FindByText(activity).Value);
            ((IPostBackDataHandler)list).LoadPostData(list.UniqueID, form);
        }
        ((IPostBackDataHandler)box).LoadPostData(box.UniqueID, form);
        ((IPostBackEventHandler)part.Controls.OfType<Button>().Single()).RaisePostBackEvent(null);
    }

    string Process(string partType, string user, out Control part)
    {
        var output = new StringWriter();
        var context = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", output));
        context.User = new GenericPrincipal(new GenericIdentity(user), new string[0]);
        // HttpContext.Current is set as well as passed in, so code that reads the ambient context
        // during the request sees this user.
        HttpContext.Current = context;
        // The part type is looked up by its full name in the SPDevtools assembly; an unknown name
        // gives null, and CreateInstance then throws.
        part = (Control)Activator.CreateInstance(typeof(TargetListAttribute).Assembly.GetType(partType));
        new HostPage(part).ProcessRequest(context);
        // Flush pushes the buffered response into output before it is read.
        context.Response.Flush();
        return output.ToString();
    }
}

public class WebPartTests
{
    /// <summary>
    /// The host is created once for the class. The application's root is the parent of the test
    /// binaries' folder, and calls cross into that domain through the MarshalByRefObject proxy.
    /// </summary>
    static readonly PageHost Host = (PageHost)ApplicationHost.CreateApplicationHost(
        typeof(PageHost), "/", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")));

    static string Render(string partType, string user) => Host.Render(partType, user);

    // Asserts that the parts appear in the HTML in this order.
    static void InOrder(string html, params string[] parts)
    {
        int at = 0;
        foreach (var part in parts)
        {
            // Each search starts at the position where the previous part was found; for example,
            // "<a><b>" with parts "<a" and "<b" finds 0, then 3.
            at = html.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(at >= 0, part + " not found in order in " + html);
        }
    }

    [Theory]
    [InlineData("Vital.Vital", "Vital (AccountName, VitalName, Reading, TakenOn)", "VitalName")]
    [InlineData("HealthPrescription.HealthPrescription", "Prescription (AccountName, Medicine, Dosage, PrescribedOn)", "Medicine")]
    public void GridShowsOnlyTheMembersRows(string partType, string table, string header)
    {
        string user = Db.NewUser(), other = Db.NewUser();
        // Inserts one row for the user and one for another account; the values go in by column
        // position.
        Db.Exec("INSERT INTO " + table + " VALUES (@p0, 'mine', '1', '2026-01-02'), (@p1, 'theirs', '2', '2026-01-02')", user, other);
        var html = Render(partType, user);
        InOrder(html, "<th", header, "<td>mine</td><td>1</td><td>2026-01-02</td>");
        Assert.DoesNotContain("theirs", html);
    }

    [Fact]
    public void SummaryReportShowsDetailsActivitiesAndVitals()
    {
        string user = Db.NewUser();
        Db.Exec("INSERT INTO Enrollment (Name, Address, Email, Phone, DOB, AccountName) VALUES ('Ann', '1 Main St,Town,WA,98000', 'ann@example.org', '555-0100', '1980-05-06', @p0);" +
                "INSERT INTO LogActivity (AccountName, ActivityType, ActivityUnits) VALUES (@p0, 'Walking', '30');" +
                "INSERT INTO Vital (AccountName, VitalName, Reading, TakenOn) VALUES (@p0, 'Weight', '70', '2026-01-02')", user);
        var html = Render("SummaryReport.SummaryReport", user);
        InOrder(html, "<span>Name</span>", "<span>:</span>", "<span>Ann</span>", "<span>Address</span>", "<span>1 Main St,Town,WA,98000</span>",
            "<span>Email</span>", "<span>ann@example.org</span>", "<span>Phone</span>", "<span>555-0100</span>",
            "<span>DOB</span>", "<span>1980-05-06</span>",
            "Activities Done:", "<td>Walking</td><td>30</td>", "Vital Information:", "<td>Weight</td><td>70</td>");
    }

    [Fact]
    public void SummaryReportLeavesEverythingEmptyWithoutAMemberRow()
    {
        string user = Db.NewUser();
        Db.Exec("INSERT INTO Vital (AccountName, VitalName, Reading, TakenOn) VALUES (@p0, 'Weight', '70', '2026-01-02')", user);
        var html = Render("SummaryReport.SummaryReport", user);
        // Without an Enrollment row, no span holds text: the pattern matches any span whose
        // content begins with something other than a tag. Only one table is emitted, even though a
        // Vital row exists.
        Assert.DoesNotMatch(new Regex("<span[^>]*>[^<]"), html);
        Assert.Single(Regex.Matches(html, "<table"));
    }

    [Fact]
    public void ActivityLoggingListsTheMembersActivitiesAndLogsTheChosenOne()
    {
        string user = Db.NewUser(), other = Db.NewUser();
        Db.Exec("INSERT INTO Activity (AccountName, ActivityType) VALUES (@p0, 'Walking'), (@p0, 'Swimming'), (@p1, 'Rowing')", user, other);
        var html = Render("ActivityLogging.ActivityLogging", user);
        InOrder(html, "<select", ">Walking</option>", ">Swimming</option>", "</select>", "<input", "value=\"Log\"");
        Assert.DoesNotContain("Rowing", html);

        // Logs 45 units of Swimming through the posted form; ExecuteScalar returns the first row's
        // value.
        Host.Log(user, "Swimming", "45");
        Assert.Equal("Swimming|45", Db.Exec("SELECT CONCAT(ActivityType, '|', ActivityUnits) FROM LogActivity WHERE AccountName = @p0", user));

        string none = Db.NewUser();
        // A fresh account has no activities, so nothing is chosen and no LogActivity row may be
        // written; ExecuteScalar then returns null.
        Host.Log(none, null, "10");
        Assert.Null(Db.Exec("SELECT ActivityUnits FROM LogActivity WHERE AccountName = @p0", none));
    }

    [TargetList("6f1c2b3a-0000-4000-8000-000000000001")]
    class Entity
    {
        [TargetContentType("feature-1", "0x0101")]
        public string Title { get; set; }
    }

    [Fact]
    public void AttributesReadBackTheirIds()
    {
        var list = (TargetListAttribute)Attribute.GetCustomAttribute(typeof(Entity), typeof(TargetListAttribute));
        var contentType = (TargetContentTypeAttribute)Attribute.GetCustomAttribute(typeof(Entity).GetProperty("Title"), typeof(TargetContentTypeAttribute));
        Assert.Equal("6f1c2b3a-0000-4000-8000-000000000001", list.Id);
        Assert.Equal("feature-1", contentType.FeatureId);
        Assert.Equal("0x0101", contentType.ContentTypeId);
    }
}
