/*
 * Configuration section that exposes a collection of area path entries. Each entry pairs a path
 * with an iteration path prefix, read through the base indexer by the constant attribute names.
 */
using System;
using System.Configuration;

namespace ObviNix.Common.Entities.Projects
{
    public class AreaPathSectionHandler : ConfigurationSection 
    {
        private const string AreaPathsRootNodeName = "AreaPaths";

        /// <summary>
        /// IsDefaultCollection lets the entries sit directly inside the section element, with no
        /// wrapping element.
        /// </summary>
        [ConfigurationProperty(AreaPathsRootNodeName, IsDefaultCollection = true)]
        public AreaPathConfigCollection AreaPaths
        {
            get { return ((AreaPathConfigCollection)(base[AreaPathsRootNodeName])); }
        }
    }

    public class AreaPathConfigElement : ConfigurationElement
    {
        private const string PathAttrName = "Path";
        private const string IterationPathPrefixAttrName = "IterationPathPrefix";

        /// <summary>
        /// Both attributes are required, so an entry missing either one makes loading the section
        /// fail.
        /// </summary>
        [ConfigurationProperty(PathAttrName, IsRequired = true)]
        public String Path
        {
            get { return ((String)(base[PathAttrName])); }
            set { base[PathAttrName] = value; }
        }

        [ConfigurationProperty(IterationPathPrefixAttrName, IsRequired = true)]
        public String IterationPathPrefix
        {
            get { return ((String)(base[IterationPathPrefixAttrName])); }
            set { base[IterationPathPrefixAttrName] = value; }
        }
    }
}
