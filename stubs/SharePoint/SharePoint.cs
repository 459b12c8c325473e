// Stand-in for the SharePoint server object model (Microsoft.SharePoint, .Workflow, .WorkflowActions), a host program
// that is not rebuilt: only what Workflow1 uses. Content lives in plain folders below SharePoint/ in the working folder:
// SharePoint/<site id>/<web id>/<list id>/<item id> is the document of that list item.
using System;
using System.IO;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        public SPSite(Guid id)
        {
            Url = Path.GetFullPath(Path.Combine("SharePoint", id.ToString()));
        }

        // The site's folder.
        public string Url { get; }

        public SPWeb OpenWeb(Guid id) => new SPWeb(Path.Combine(Url, id.ToString()));

        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        internal SPWeb(string folder)
        {
            Lists = new SPListCollection(folder);
        }

        public SPListCollection Lists { get; }

        public void Dispose() { }
    }

    public class SPListCollection
    {
        readonly string folder;
        internal SPListCollection(string folder) { this.folder = folder; }
        public SPList this[Guid id] => new SPList(Path.Combine(folder, id.ToString()));
    }

    public class SPList
    {
        readonly string folder;
        internal SPList(string folder) { this.folder = folder; }

        public SPListItem GetItemById(int id)
        {
            string path = Path.Combine(folder, id.ToString());
            if (!System.IO.File.Exists(path))
                throw new ArgumentException("Item does not exist: " + path);
            return new SPListItem(new SPFile(path));
        }
    }

    public class SPListItem
    {
        internal SPListItem(SPFile file) { File = file; }
        public SPFile File { get; }
    }

    public class SPFile
    {
        readonly string path;
        internal SPFile(string path) { this.path = path; }

        // A copy of the content, so the host may replace the document while the stream is open.
        public Stream OpenBinaryStream() => new MemoryStream(System.IO.File.ReadAllBytes(path));
    }
}

namespace Microsoft.SharePoint.Workflow
{
    public class SPWorkflowActivationProperties
    {
        public Guid SiteId { get; set; }
        public Guid WebId { get; set; }
        public Guid ListId { get; set; }
        public int ItemId { get; set; }
        // The account of the user who started the workflow.
        public string Originator { get; set; }
    }
}

namespace Microsoft.SharePoint.WorkflowActions
{
    public class OnWorkflowActivated : HandleExternalEventActivity
    {
        public static readonly DependencyProperty WorkflowPropertiesProperty = new DependencyProperty();
        public OnWorkflowActivated() { EventName = "OnWorkflowActivated"; }
    }

    public class OnWorkflowItemChanged : HandleExternalEventActivity
    {
        public static readonly DependencyProperty AfterPropertiesProperty = new DependencyProperty();
        public static readonly DependencyProperty BeforePropertiesProperty = new DependencyProperty();
        public OnWorkflowItemChanged() { EventName = "OnWorkflowItemChanged"; }
    }
}
