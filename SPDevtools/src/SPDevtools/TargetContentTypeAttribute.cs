using System;

namespace SPDevtools
{
    // With this attribute I can decorate my object entity with metadata that specifies which content type I want to
    // add a given entity to.
    [AttributeUsageAttribute(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TargetContentTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Both values are stored as given, with no check that the content type belongs to the
        /// feature.
        /// </summary>
        private string m_featureId = string.Empty;
        private string m_contentTypeId = string.Empty;
        public TargetContentTypeAttribute(string featureId, string contentTypeId)
        {
            // Null arguments are kept and returned by the properties unchanged.
            m_featureId = featureId;
            m_contentTypeId = contentTypeId;
        }


        public string FeatureId
        {
            get
            {
                return m_featureId;
            }
        }

        public string ContentTypeId
        {
            get
            {
                return m_contentTypeId;
            }
        }

    }
}
