using System;

namespace SPDevtools
{
    // With this attribute I can decorate my object entity with meta data that specifies which document library I want to
    // provision to. If I wanted, I could use this attribute to point to any sharepoint list... provided the List Template
    // defines the appropriate field collection.
    [AttributeUsageAttribute(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TargetListAttribute : System.Attribute
    {
        /// <summary>
        /// Holds the list ID string exactly as given; it is never checked to be a GUID.
        /// </summary>
        private string m_id = string.Empty;
        /// <summary>Initializes a new instance of the TargetListAttribute class</summary>
        /// <param name="id">The GUID as a string of SPList.ID</param>
        public TargetListAttribute(string id)
        {
            // Null is stored as given and returned from Id.
            m_id = id;
        }

        public string Id
        {
            get
            {
                return m_id;
            }
        }
    }
}
